/*
 * Renders a donate-by-mail section. FetchContent loads a DonateByMailContents record under its Id
 * key. Once the record is loaded, the OkView fragment draws a centered stack with the uppercased
 * title, a mail icon, the instruction text and the mailing address. The address comes in two
 * forms, chosen by MudHidden: a line-broken one for small screens and a single pipe-separated line
 * for medium and larger screens. A style block with the classes these pieces use is emitted after
 * the fetch component.
 */
using jaldeRia.Client.Components._Shared.BaseClasses;
using jaldeRia.Shared.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace jaldeRia.Client.Components._Shared.DonateByMail;

public class DonateByMail : IVG_ComponentBase
{
	/// <summary>
	/// Raw SVG markup for the mail icon, written out unencoded by AddMarkupContent inside the icon
	/// item.
	/// </summary>
	private const string _mailIcon = """
		<svg xmlns="http://www.w3.org/2000/svg" width="67" height="48" viewBox="0 0 67 48" fill="none"><path d="M28.0374 7.68044C29.9482 9.65689 31.4287 11.7719 32.4716 14.2042C33.3687 16.3046 33.7443 18.5071 33.7589 20.7607C33.7953 27.1277 33.7807 33.491 33.7625 39.8579C33.7589 41.0686 33.6495 42.2865 33.0332 43.3805C32.767 43.8509 32.9384 43.9713 33.3978 43.9494C33.5802 43.9421 33.7625 43.9494 33.9448 43.9494C42.0147 43.9494 50.0846 43.9494 58.1545 43.9457C58.6979 43.9457 59.2485 43.9093 59.7809 43.8181C61.5094 43.5264 62.5888 42.323 62.6398 40.5726C62.6909 38.7858 62.6617 36.9953 62.6617 35.2085C62.6617 30.5117 62.6544 25.8113 62.6617 21.1145C62.669 17.4825 61.6662 14.2443 59.0662 11.6005C58.7744 11.3051 58.5885 10.9988 58.7307 10.5503C59.0297 9.58395 59.0297 8.58114 59.026 7.57833C59.026 7.34495 58.9458 7.05322 59.1829 6.90736C59.4491 6.74326 59.6277 7.00946 59.8064 7.15168C63.577 10.1638 66.0129 13.9744 66.363 18.8499C66.7933 24.7793 66.4614 30.7269 66.5234 36.6635C66.538 38.1732 66.6182 39.6865 66.4031 41.1998C65.8598 45.0032 62.8477 47.6871 58.9568 47.6944C49.5522 47.7127 40.1477 47.7017 30.7431 47.7017C23.2786 47.7017 15.8177 47.7127 8.3531 47.6944C4.7685 47.6871 2.0518 45.6232 1.07451 42.2245C0.855717 41.466 0.771845 40.6784 0.771845 39.8907C0.771845 33.5238 0.720793 27.1605 0.786431 20.7936C0.848423 14.7475 3.25882 9.86109 8.39686 6.51718C10.9349 4.86527 13.7792 3.9828 16.8241 3.96092C23.3479 3.91716 29.868 3.94998 36.3917 3.9281C37.121 3.9281 37.4091 4.14325 37.4237 4.90903C37.4784 7.68773 37.5003 7.68773 34.7434 7.68773C32.5081 7.68773 30.2727 7.68773 28.0374 7.68773V7.68044ZM4.66275 30.1434C4.66275 30.1434 4.65546 30.1434 4.64817 30.1434C4.64817 33.4144 4.69557 36.689 4.63358 39.9564C4.57888 42.6804 6.16879 43.9348 8.60106 43.9421C14.3918 43.953 20.1826 43.9494 25.9734 43.9421C26.7027 43.9421 27.432 43.8473 28.0884 43.4899C29.4413 42.7569 29.9044 41.5572 29.9044 40.0803C29.8935 33.8702 29.9008 27.6601 29.9044 21.4499C29.9044 20.5419 29.8461 19.6412 29.744 18.7332C28.8214 10.6232 19.9492 5.19711 12.007 8.91298C7.40863 11.0645 4.85967 14.8205 4.68828 19.9658C4.57523 23.3535 4.6664 26.7521 4.6664 30.1434H4.66275Z" fill="#294E7B"></path>
		<path d="M40.8231 11.7392C40.8231 9.10271 40.8158 6.46623 40.8231 3.82975C40.8341 1.31361 41.8551 0.299857 44.364 0.29621C47.0333 0.29621 49.7026 0.288917 52.3719 0.29621C54.4468 0.303503 55.5335 1.32455 55.5991 3.39945C55.6502 5.00395 55.6502 6.6121 55.5991 8.21659C55.5298 10.2879 54.4431 11.3016 52.3646 11.3125C50.1183 11.3235 47.8756 11.3381 45.6293 11.3016C44.911 11.2907 44.6739 11.5423 44.6812 12.2497C44.7104 14.795 44.7067 17.3404 44.6812 19.8893C44.6666 21.4209 43.879 22.2851 42.6209 22.2122C41.7713 22.1648 41.2097 21.7381 40.9617 20.9067C40.8304 20.4655 40.8122 20.0133 40.8158 19.5575C40.8158 16.9502 40.8158 14.3429 40.8158 11.7355L40.8231 11.7392ZM48.2184 4.0449C47.9157 4.0449 47.6131 4.0449 47.3104 4.0449C45.4361 4.0449 44.5645 4.97235 44.6958 6.82724C44.6958 6.85642 44.6958 6.88924 44.6958 6.91841C44.6849 7.37059 44.9 7.57115 45.3558 7.57115C47.2594 7.56385 49.1665 7.56385 51.07 7.57115C51.5259 7.57115 51.7374 7.37059 51.7337 6.91841C51.7301 6.19274 51.7228 5.46707 51.7337 4.74504C51.741 4.24546 51.5186 4.03761 51.0226 4.0449C50.0855 4.05949 49.1483 4.04855 48.2111 4.04855L48.2184 4.0449Z" fill="#294E7B"></path>
		<path d="M17.2554 22.2268C16.0776 22.2268 14.8961 22.2451 13.7182 22.2232C12.4893 22.1977 11.7272 21.4465 11.7454 20.327C11.7637 19.2366 12.5039 18.5037 13.6854 18.4927C16.0739 18.4708 18.4624 18.4708 20.851 18.4927C21.9741 18.5037 22.7873 19.3096 22.7982 20.3415C22.8092 21.3662 21.9923 22.194 20.8801 22.2195C19.6731 22.2487 18.4624 22.2268 17.2518 22.2268H17.2554Z" fill="#294E7B"></path></svg>
		""";

	/// <summary>
	/// Defines the instruction-text, address and icon classes that the render tree below refers to
	/// by name; it is added as markup so the tags reach the page as HTML.
	/// </summary>
	private const string _style = """
		<style>
		    .instruction-text {
		        color: #294E7B;
		        text-align: center;
		        font-family: Silka;
		        font-size: 20px;
		        font-style: normal;
		        font-weight: 500;
		        line-height: 30px; /* 150% */
		    }

		    .address {
		        color: #294E7B;
		        font-family: Silka;
		        font-size: 20px;
		        font-style: normal;
		        font-weight: 700;
		        line-height: 30px;
		    }

		    .icon {
		        width: 65.835px;
		        height: 47.412px;
		        flex-shrink: 0;
		        color: #294E7B;
		    }
		</style>
		""";

	/// <summary>
	/// Sequence numbers restart at 0 in each nested RenderFragment because each fragment builds its
	/// own frame range. They must stay constant literals so the renderer can match frames between
	/// consecutive renders.
	/// </summary>
	protected override void BuildRenderTree(RenderTreeBuilder __builder)
	{
		__builder.OpenComponent<FetchContent<DonateByMailContents>>(0);
		// ComponentK receives the Id constant declared on DonateByMailContents, pairing this fetch
		// with that content type.
		__builder.AddComponentParameter(1, "ComponentK", DonateByMailContents.Id);
		// OkView is a RenderFragment<DonateByMailContents>: pageContext is the fetched record and
		// okView is the builder its markup is written into.
		__builder.AddComponentParameter(2, "OkView", (RenderFragment<DonateByMailContents>)(pageContext => okView =>
		{
			okView.OpenComponent<MudContainer>(0);
			okView.AddComponentParameter(1, "Class", "mb-8");
			okView.AddComponentParameter(2, "ChildContent", (RenderFragment)(container =>
			{
				container.OpenComponent<MudStack>(0);
				container.AddComponentParameter(1, "AlignItems", (AlignItems?)AlignItems.Center);
				container.AddComponentParameter(2, "ChildContent", (RenderFragment)(stack =>
				{
					stack.OpenComponent<IVG_Text>(0);
					stack.AddComponentParameter(1, "Typo", Typo.h4);
					stack.AddComponentParameter(2, "Align", Align.Center);
					stack.AddComponentParameter(3, "ChildContent", (RenderFragment)(title =>
					{
						// Uppercasing happens before AsMarkupString, so the whole title string is
						// converted, e.g. "Give by mail" becomes "GIVE BY MAIL".
						title.AddContent(0, pageContext.Title.ToUpper().AsMarkupString());
					}));
					stack.CloseComponent();

					// The icon class on this MudItem gives the SVG its fixed width and height, and
					// mt-2 mb-2 add vertical margins.
					stack.OpenComponent<MudItem>(4);
					stack.AddComponentParameter(5, "Class", "icon mt-2 mb-2");
					stack.AddComponentParameter(6, "ChildContent", (RenderFragment)(icon =>
					{
						icon.AddMarkupContent(0, _mailIcon);
					}));
					stack.CloseComponent();

					stack.OpenComponent<IVG_Text>(7);
					stack.AddComponentParameter(8, "Class", "instruction-text");
					stack.AddComponentParameter(9, "ChildContent", (RenderFragment)(instruction =>
					{
						// Instruction text goes through AsMarkupString like the title but keeps
						// its original case.
						instruction.AddContent(0, pageContext.InstructionText.AsMarkupString());
					}));
					stack.CloseComponent();

					// MudHidden with Invert set shows its child only at the given breakpoint. This
					// block therefore appears on extra-small and small screens, the next one on
					// medium and up, so each width shows exactly one form of the address.
					stack.OpenComponent<MudHidden>(10);
					stack.AddComponentParameter(11, "Breakpoint", Breakpoint.SmAndDown);
					stack.AddComponentParameter(12, "Invert", true);
					stack.AddComponentParameter(13, "ChildContent", (RenderFragment)(small =>
					{
						small.OpenComponent<MudText>(0);
						small.AddComponentParameter(1, "Typo", Typo.body1);
						small.AddComponentParameter(2, "Align", Align.Center);
						small.AddComponentParameter(3, "Class", "mt-2");
						small.AddComponentParameter(4, "ChildContent", (RenderFragment)(address =>
						{
							// Added as markup so the br tags break the address into three lines on
							// narrow screens.
							address.AddMarkupContent(0, "tordeVik <br>P.O. Box 1234 <br>Springfield, Example State 00000");
						}));
						small.CloseComponent();
					}));
					stack.CloseComponent();

					stack.OpenComponent<MudHidden>(14);
					stack.AddComponentParameter(15, "Breakpoint", Breakpoint.MdAndUp);
					stack.AddComponentParameter(16, "Invert", true);
					stack.AddComponentParameter(17, "ChildContent", (RenderFragment)(large =>
					{
						large.OpenComponent<MudItem>(0);
						large.AddComponentParameter(1, "Class", "address");
						large.AddComponentParameter(2, "ChildContent", (RenderFragment)(address =>
						{
							// Added with AddContent, so it is rendered as encoded text on one
							// line, with pipes between the parts.
							address.AddContent(0, "tordeVik | P.O. Box 1234 | Springfield, Example State 00000");
						}));
						large.CloseComponent();
					}));
					stack.CloseComponent();
				}));
				container.CloseComponent();
			}));
			okView.CloseComponent();
		}));
		__builder.CloseComponent();

		// The style block sits outside FetchContent at sequence 3, so it is emitted whether or not
		// the content has loaded.
		__builder.AddMarkupContent(3, _style);
	}
}
