/*
 * MudText subclass that passes itself to MudWrapperHelper.GetParameterDictionary and returns the
 * string-keyed dictionary that helper builds.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;

namespace jaldeRia.Client.Components._Shared
{
    public partial class IVG_Text : MudText
    {
        private Dictionary<string, object> GetParameterDictionary()
        {
            return BaseClasses.MudWrapperHelper.GetParameterDictionary(this);
        }
    }
}
