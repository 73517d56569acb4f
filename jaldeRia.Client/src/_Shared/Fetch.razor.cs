/*
 * A generic loader component calls FetchFunc with Args and renders a loading, error, empty or OK
 * view inside an ErrorBoundary. Loading runs either in OnInitializedAsync or, with LazyLoad, when
 * a script calls HandleVisibleForLengthOfTime after the container has become visible. In that mode
 * the container's element id is the key shared with the script. The flags _isInitiallyLoading,
 * _isRefreshing and _hasError, together with _data, decide which branch renders, and Refresh
 * reloads the data behind a spinner overlay. Disposal releases the .NET object reference and
 * deregisters the script listener.
 */
using System.Collections;
using IVG.Data.Libs.Extensions;
using jaldeRia.Shared.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;
using MudBlazor;
using Serilog;
using System.Threading.Tasks;

namespace jaldeRia.Client.Components._Shared;
public class Fetch<TReturnType, TArgsType> : ComponentBase, IAsyncDisposable
{
	[Parameter, EditorRequired] public required Func<TArgsType, Task<TReturnType>> FetchFunc { get; set; }
	[Parameter, EditorRequired] public required RenderFragment<TReturnType> OkView { get; set; }
	[Parameter] public RenderFragment? ErrorView { get; set; }
	[Parameter] public RenderFragment? LoadingView { get; set; }
	[Parameter] public RenderFragment? EmptyView { get; set; }
	[Parameter, EditorRequired] public required TArgsType Args { get; set; }
	[Parameter] public bool ShowRefresh { get; set; } = false;
	[Parameter] public bool LazyLoad { get; set; } = false;
	[Parameter] public String ContainerClass { get; set; } = "";

	[Inject] public required Microsoft.Extensions.Logging.ILogger<Fetch<TReturnType, TArgsType>> Logger { get; set; }
	[Inject] public required IJSRuntime JsRuntime { get; set; }

	/// <summary>
	/// Null both before the first load and when FetchFunc returned null; in either case the empty
	/// view shows once loading has finished.
	/// </summary>
	private TReturnType? _data;
	private bool _hasError = false;

	// only true on initial load
	private bool _isInitiallyLoading = true;

	// any time a refresh occurs
	private bool _isRefreshing = false;

	/// <summary>
	/// The ErrorBoundary catches exceptions thrown while rendering child content such as OkView;
	/// exceptions from FetchFunc are handled separately through _hasError.
	/// </summary>
	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenComponent<ErrorBoundary>(0);
		builder.AddAttribute(1, "ChildContent", (RenderFragment)RenderContent);
		builder.AddAttribute(2, "ErrorContent", (RenderFragment<Exception>)RenderErrorContent);
		builder.CloseComponent();
	}

	/// <summary>
	/// Branch order matters: the initial loading state returns early, leaving only the refresh
	/// button above it; otherwise refreshing wins over error, error over empty, and empty over OK.
	/// </summary>
	private void RenderContent(RenderTreeBuilder builder)
	{
		if (ShowRefresh)
		{
			OpenContainer(builder, 0);
			builder.OpenElement(4, "div");
			builder.OpenComponent<MudButton>(5);
			builder.AddComponentParameter(6, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, Refresh));
			builder.AddComponentParameter(7, "Color", Color.Primary);
			// Disabling the button during a load keeps a second click from starting a concurrent
			// LoadData.
			builder.AddComponentParameter(8, "Disabled", _isInitiallyLoading || _isRefreshing);
			builder.AddAttribute(9, "ChildContent", (RenderFragment)(label => label.AddContent(10, "Refresh")));
			builder.CloseComponent();
			builder.CloseElement();
			builder.CloseElement();
		}

		if (_isInitiallyLoading)
		{
			OpenContainer(builder, 11);
			if (LoadingView == null)
			{
				builder.OpenComponent<DefaultLoadingView>(15);
				builder.CloseComponent();
			}
			else
			{
				builder.AddContent(16, LoadingView);
			}
			builder.CloseElement();
			return;
		}

		// While refreshing, the spinner replaces the previous content rather than showing it.
		if (_isRefreshing)
		{
			OpenContainer(builder, 17);
			RenderSpinner(builder, 21);
			builder.CloseElement();
		}
		else if (_hasError)
		{
			OpenContainer(builder, 24);
			if (ErrorView == null)
			{
				builder.OpenComponent<DefaultErrorView>(28);
				builder.AddComponentParameter(29, "Message", "An unexpected error occurred during the retrieval of information. Please let us know at info@contact.example.");
				builder.CloseComponent();
			}
			else
			{
				builder.AddContent(30, ErrorView);
			}
			builder.CloseElement();
		}
		else if (_data == null || _data is IEnumerable items && Castle.Core.Internal.CollectionExtensions.IsNullOrEmpty(items))
		{
			if (EmptyView == null)
			{
				builder.OpenComponent<DefaultEmptyView>(31);
				builder.CloseComponent();
			}
			else
			{
				builder.AddContent(32, EmptyView);
			}
		}
		else
		{
			OpenContainer(builder, 33);
			builder.AddContent(37, OkView(_data));
			builder.CloseElement();
		}

		// The overlay is always in the tree but is visible only while a refresh runs.
		builder.OpenComponent<MudOverlay>(38);
		builder.AddComponentParameter(39, "Visible", _isRefreshing);
		builder.AddComponentParameter(40, "DarkBackground", true);
		builder.AddComponentParameter(41, "Absolute", true);
		builder.AddAttribute(42, "ChildContent", (RenderFragment)(overlay => RenderSpinner(overlay, 43)));
		builder.CloseComponent();
	}

	/// <summary>
	/// Uses four sequence numbers, from sequence to sequence + 3, so callers leave gaps of four (11
	/// takes 11–14, and the next number is 15). The caller must close the element.
	/// </summary>
	private void OpenContainer(RenderTreeBuilder builder, int sequence)
	{
		builder.OpenElement(sequence, "div");
		builder.AddAttribute(sequence + 1, "style", "position: relative;");
		builder.AddAttribute(sequence + 2, "class", ContainerClass);
		// _listenerId is null unless LazyLoad is set; in that mode it is the id the visibility
		// script looks for.
		builder.AddAttribute(sequence + 3, "id", _listenerId);
	}

	private static void RenderSpinner(RenderTreeBuilder builder, int sequence)
	{
		builder.OpenComponent<MudProgressCircular>(sequence);
		builder.AddComponentParameter(sequence + 1, "Color", Color.Secondary);
		builder.AddComponentParameter(sequence + 2, "Indeterminate", true);
		builder.CloseComponent();
	}

	/// <summary>
	/// A supplied ErrorView takes precedence; otherwise the default view gets the exception and a
	/// message naming the generic types and the serialized args.
	/// </summary>
	private RenderFragment RenderErrorContent(Exception exception) => builder =>
	{
		if (ErrorView != null)
		{
			builder.AddContent(0, ErrorView);
			return;
		}

		builder.OpenComponent<DefaultErrorView>(1);
		builder.AddComponentParameter(2, "Exception", exception);
		builder.AddComponentParameter(3, "Message", GetErrorMessage());
		builder.CloseComponent();
	};

	protected override async Task OnInitializedAsync()
	{
		using var _ = Logger.LogEntryExit(this, args: Args);

		if (!LazyLoad)
		{
			await DoInitialLoad();
		}
		else
		{
			// Set before the first render, so the container carries the id the script looks for.
			_listenerId = Guid.NewGuid().ToString();
		}
	}

	private DotNetObjectReference<Fetch<TReturnType, TArgsType>>? objRef;
	private string? _listenerId;

	/// <summary>
	/// The object reference is created only on the first render in lazy mode, after the container
	/// with _listenerId exists in the DOM.
	/// </summary>
	protected override async Task OnAfterRenderAsync(bool firstRender)
	{
		if (firstRender && LazyLoad)
		{
			objRef = DotNetObjectReference.Create(this);

			await JsRuntime.InvokeVoidAsync("initInvokeOnceWhenVisible", _listenerId, objRef, _listenerId);
		}
	}

	/// <summary>
	/// Called from script; after loading it releases the reference and deregisters the listener, so
	/// the load runs once per component.
	/// </summary>
	[JSInvokable]
	public async Task HandleVisibleForLengthOfTime()
	{
		await DoInitialLoad();

		objRef?.Dispose();
		await JsRuntime.InvokeVoidAsync("deregisterInvokeOnceWhenVisible", _listenerId);
	}

	private async Task DoInitialLoad()
	{
		await LoadData();

		// The flag is cleared even after a failure, because LoadData catches every exception and
		// records it in _hasError.
		_isInitiallyLoading = false;
		StateHasChanged();
	}

	private async Task LoadData()
	{
		try
		{
			// On failure _data keeps its previous value, but _hasError set below makes the error
			// view render instead.
			_data = await FetchFunc(Args);
			_hasError = false;
		}
		catch (Exception ex)
		{
			Logger.LogError(ex, ex.Message, Args);
			_hasError = true;
		}
		finally
		{
			// we always want to show the data or error view, even if we failed to load data

			StateHasChanged();
		}
	}

	/// <summary>
	/// LoadData catches exceptions, so _isRefreshing is always reset; the event callback re-renders
	/// once Refresh completes, which shows the cleared state.
	/// </summary>
	private async Task Refresh()
	{
		using var _ = Logger.LogEntryExit(this, args: Args);

		_isRefreshing = true;
		await LoadData();
		_isRefreshing = false;
	}

	private string GetErrorMessage()
	{
		Type returnType = typeof(TReturnType);
		Type argType = typeof(TArgsType);

		// A null Args appears in the message as the literal text "null".
		string? args = Args == null ? "null" : Args.ToJson();

		return $"Fetch Error for return type: [{returnType.Name}]; argument type: [{argType.Name}]; args: [{args}]";
	}

	/// <summary>
	/// The listener is deregistered only when lazy mode assigned an id; in eager mode only the
	/// reference, which is null, is touched.
	/// </summary>
	async ValueTask IAsyncDisposable.DisposeAsync()
	{
		objRef?.Dispose();

		if (_listenerId != null)
		{
			await JsRuntime.InvokeVoidAsync("deregisterInvokeOnceWhenVisible", _listenerId);
		}
	}
}
