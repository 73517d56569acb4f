using IVG.Data.Libs.DbEnums;
using jaldeRia.Client.Components._Shared.BaseClasses;
using Microsoft.AspNetCore.Components;

namespace jaldeRia.Client.Components.SiteMap;

public partial class SiteMapPage : IVG_ComponentBase
{

}
