/*
 * Casts a string to MarkupString so Razor components render it as raw markup rather than encoding
 * it as text.
 */
using AutoMapper;
using IVG.Data.Records;
using IVG.Data.Records.VGFinal;
using Microsoft.AspNetCore.Components;
using System.Security.Claims;

namespace jaldeRia.Shared.Utilities
{
    public static class StringExtensions
    {
        public static MarkupString AsMarkupString(this string s)
        {
            return (MarkupString)s;
        }
    }
}
