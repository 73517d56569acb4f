/*
 * Renders the shared Fetch component alone, with a fetch over the argument 7 whose text is drawn
 * as the OK view. The tests check two things: a lazy fetch waits for the visibility callback, and
 * the refresh button reruns a fetch that failed.
 */
using Bunit;
using jaldeRia.Client.Components._Shared;
using MudBlazor.Services;

namespace jaldeRia.Tests.Content;

public class FetchTests : BunitContext
{
    public FetchTests()
    {
        // Loose mode lets the component's script calls, such as the visibility watcher, return
        // defaults without a setup while still being recorded for VerifyInvoke.
        JSInterop.Mode = JSRuntimeMode.Loose;
        Services.AddMudServices();
    }

    private IRenderedComponent<Fetch<string, int>> Render(Func<int, Task<string>> fetch, bool lazyLoad = false, bool showRefresh = false) =>
        Render<Fetch<string, int>>(p => p
            .Add(x => x.FetchFunc, fetch)
            .Add(x => x.Args, 7)
            .Add(x => x.OkView, text => b => b.AddContent(0, text))
            .Add(x => x.LazyLoad, lazyLoad)
            .Add(x => x.ShowRefresh, showRefresh));

    [Fact]
    public async Task ALazyFetchLoadsOnceTheScriptReportsItsContainerVisible()
    {
        var cut = Render(n => Task.FromResult("item " + n), lazyLoad: true);

        // The watcher's first argument is the id of the container the script watches. Exactly one
        // div must carry it, and nothing is fetched until HandleVisibleForLengthOfTime runs.
        var watched = (string)JSInterop.VerifyInvoke("initInvokeOnceWhenVisible").Arguments[0]!;
        Assert.Single(cut.FindAll($"div[id='{watched}']"));
        Assert.DoesNotContain("item 7", cut.Markup);

        await cut.InvokeAsync(() => cut.Instance.HandleVisibleForLengthOfTime());
        cut.WaitForAssertion(() => Assert.Contains("item 7", cut.Markup));
    }

    [Fact]
    public void ARefreshAfterAFailedLoadShowsTheData()
    {
        var calls = 0;
        // Only the first call throws, so the error view shows first and the refresh's second call
        // returns "item 7".
        var cut = Render(async n => ++calls == 1 ? throw new HttpRequestException("offline") : "item " + n, showRefresh: true);
        cut.WaitForAssertion(() => Assert.Contains("An unexpected error occurred", cut.Markup));

        cut.Find("button").Click();

        cut.WaitForAssertion(() => Assert.Contains("item 7", cut.Markup));
        Assert.DoesNotContain("An unexpected error occurred", cut.Markup);
    }
}
