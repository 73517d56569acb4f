using AngleSharp.Dom;
using Bunit;
using Microsoft.AspNetCore.Components;
using MudBlazor;

namespace jaldeRia.Tests.Forms;

/// <summary>What a visitor does to the forms' MudBlazor fields.</summary>
public static class FormInput
{
    /// <summary>Enters the text in the text field with that label or placeholder.</summary>
    public static void Enter(this IRenderedComponent<IComponent> cut, string labelOrPlaceholder, string text) =>
        cut.FindComponents<MudTextField<string>>()
            .First(x => x.Instance.Label == labelOrPlaceholder || x.Instance.Placeholder == labelOrPlaceholder)
            .Find("input, textarea").Change(text);

    /// <summary>Picks the value in the select with that label.</summary>
    public static void Choose<T>(this IRenderedComponent<IComponent> cut, string label, T value)
    {
        var select = cut.FindComponents<MudSelect<T>>().First(x => x.Instance.Label == label);
        cut.InvokeAsync(() => select.Instance.ValueChanged.InvokeAsync(value)).Wait();
    }

    /// <summary>The button with that text.</summary>
    public static IElement Button(this IRenderedComponent<IComponent> cut, string text) =>
        cut.FindAll("button").Last(x => x.TextContent.Trim() == text);
}
