using System.Diagnostics.CodeAnalysis;
using System.Net.Http.Json;
using Blazored.LocalStorage;
using MudBlazor;
using Serilog;
using System.Text.Json;
using System.Text.Json.Serialization;
using jaldeRia.Client.Components._404;
using jaldeRia.Client.Components._Shared;
using jaldeRia.Client.Components._Shared.AppState;
using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Client.Components._Shared.MyVoterGuide;
using jaldeRia.Client.Config;
using jaldeRia.Client.Layout;
using jaldeRia.Client.Layout.Footer;
using jaldeRia.Shared.Services.BrowserInfo;
using jaldeRia.Shared.Services.Content;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.Web.Virtualization;
using Microsoft.AspNetCore.Http;
using Microsoft.JSInterop;
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization.Metadata;
using AutoMapper;

namespace jaldeRia.Client;

/// <summary>
/// Empty component class that only holds the shared using directives listed above for the client
/// project.
/// </summary>
public partial class _Imports
{

}
