using AlraNex.Backend.DataContracts.Models;
using AlraNex.Backend.DataContracts.Models.Configurations;
using AlraNex.Backend.DataContracts.Interfaces;
using AlraNex.Backend.Implementation;
using AlraNex.Backend.Implementation.Configuration;
using AlraNex.Backend.Implementation.Controllers;
using AlraNex.Backend.Implementation.Manager;
using AlraNex.Backend.Implementation.UserSessions;
using AlraNex.Blazor.Models;
#if OTHER_VERSION // namespace exists nowhere
using AlraNex.Blazor.Models.Diff;
#endif
using AlraNex.Blazor.Models.Dialogs.NewSession;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.DataContracts.Exceptions;
using AlraNex.DiffAndMerge.Implementation;
#if OTHER_VERSION // namespace exists nowhere
using AlraNex.DiffAndMerge.Implementation.Util;
#endif
using MelteBex.WeltaTro.Contracts;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using Microsoft.Extensions.Logging;

namespace AlraNex.Blazor.Dialogs;

public class NewSession : ComponentBase, IDisposable
{
	[Parameter]
	public BlazorAppContext BlazorAppContext { get; set; }

	[Parameter]
	public ProgressInfo Progress { get; set; }

	[Parameter]
	public Action OnSessionStart { get; set; }

	[Inject]
	private ILogger<NewSession> logger { get; set; }

	[Inject]
	private IJSRuntime JS { get; set; }

	private ModelConfig ModelConfigBase { get; set; }
	private ModelConfig ModelConfigA { get; set; }
	private ModelConfig ModelConfigB { get; set; }

	private bool RememberSession { get; set; } = true;
	private bool IsHelpShown { get; set; }
	private bool CherryPickMerge { get; set; }
	private bool IsThreeWaySession { get; set; }
	private bool AreControlsDisabled { get; set; }

	/// <summary>
	/// Read once when the component is created. A later change of edition does not affect this
	/// dialog.
	/// </summary>
	private bool IsAlraNexDesktop { get; set; } = UserSessionManager.CurrentEdition == Edition.DesktopFull;

	private Perspective Perspective { get; set; }

	/// <summary>
	/// Holds one connection-test flag per branch, sized for Base, A and B.
	/// </summary>
	private TinyKeyValueList<bool> _isConnectionTestInProgress = new(3);

	private int _connectionTestRun;

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "id", "new_session_id");
		builder.AddAttribute(2, "class", "newSessionDialog");
		builder.OpenElement(3, "div");
		builder.AddAttribute(4, "class", "session-with-modes");

		// Header with the session mode tabs
		builder.OpenElement(5, "div");
		builder.AddAttribute(6, "class", "modal-header position-relative with-tabs");
		builder.OpenElement(7, "ul");
		builder.AddAttribute(8, "class", "nav nav-tabs card-header-tabs position-absolute");
		builder.OpenElement(9, "li");
		builder.AddAttribute(10, "class", "nav-item");
		builder.OpenElement(11, "a");
		builder.AddAttribute(12, "class", "nav-link border-bottom-0 " + (IsThreeWaySession ? "" : "active"));
		builder.AddAttribute(13, "id", "new_session_two_way");
		builder.AddAttribute(14, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, new Action(() => EnableThreeWay(false))));
		builder.AddMarkupContent(15, "<i class=\"bi bi-2-circle\"></i>&nbsp;&nbsp;Two-Way");
		builder.CloseElement();
		builder.CloseElement();
		builder.AddMarkupContent(16, "\n\n\t\t\t\t");
		builder.OpenElement(17, "li");
		builder.AddAttribute(18, "class", "nav-item");
		builder.OpenElement(19, "a");
		builder.AddAttribute(20, "class", "nav-link border-bottom-0 " + (IsThreeWaySession ? "active" : ""));
		builder.AddAttribute(21, "id", "new_session_three_way");
		builder.AddAttribute(22, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, new Action(() => EnableThreeWay(true))));
		builder.AddMarkupContent(23, "<i class=\"bi bi-3-circle\"></i>&nbsp;&nbsp;Three-Way");
		builder.CloseElement();
		builder.CloseElement();
		builder.CloseElement();
		builder.AddMarkupContent(24, "\n\n\t\t\t\n\t\t\t");
		builder.AddMarkupContent(25, "<h4 class=\"dialog-title\"><i class=\"bi bi-plus\"></i> New Session</h4>\n\n\t\t\t\n\t\t\t");

		builder.OpenElement(26, "div");
		builder.AddAttribute(27, "id", "use_example_models");
		builder.AddAttribute(28, "class", "position-absolute");
		builder.AddAttribute(29, "style", "right: 5px;top: 52px;");
		builder.OpenElement(30, "button");
		builder.AddAttribute(31, "class", "btn btn-default me-2 " + (AreControlsDisabled ? "disabled" : ""));
		builder.AddAttribute(32, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, new Func<Task>(UseExampleModels)));
		builder.AddAttribute(33, "disabled", AreControlsDisabled);
		builder.AddAttribute(34, "id", "new_session_use_example_models");
		builder.AddMarkupContent(35, "<span><i class=\"bi bi-box\"></i>&nbsp;&nbsp;Use Example Models</span>");
		builder.CloseElement();
		builder.AddMarkupContent(36, "\n\n\t\t\t\t\n\t\t\t\t");
		builder.OpenElement(37, "button");
		builder.AddAttribute(38, "class", "btn btn-default me-1");
		builder.AddAttribute(39, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, new Action(() => IsHelpShown = !IsHelpShown)));
		builder.AddAttribute(40, "title", "Show Help Page");
		builder.AddMarkupContent(41, "<span><i class=\"bi bi-question-circle\"></i>&nbsp;&nbsp;Help</span>");
		builder.CloseElement();
		builder.CloseElement();
		builder.AddMarkupContent(42, "\n\n\t\t\t\n\t\t\t");

		builder.OpenElement(43, "button");
		builder.AddAttribute(44, "type", "button");
		builder.AddAttribute(45, "class", "btn-close");
		// Closing goes through the dialog service. Disposal then clears this component's
		// references.
		builder.AddAttribute(46, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, new Action(() => BlazorAppContext.DialogService.CloseDialog())));
		builder.AddAttribute(47, "id", "new_session_close");
		builder.CloseElement();
		builder.CloseElement();
		builder.AddMarkupContent(48, "\n\n\t\t");

		// Body with help page or model configurations
		builder.OpenElement(49, "div");
		builder.AddAttribute(50, "class", "modal-body");
		builder.AddAttribute(51, "style", "height: 310px;");
		builder.OpenElement(52, "div");
		builder.AddAttribute(53, "class", "my-2");
		builder.OpenElement(54, "div");
		builder.AddAttribute(55, "class", "row");

		// The help page replaces the model editors, so their references are not updated while help
		// is shown.
		if (IsHelpShown)
		{
			builder.OpenElement(56, "div");
			builder.AddAttribute(57, "class", "col m-2");
			builder.OpenElement(58, "div");
			builder.AddAttribute(59, "class", "card mb-5");
			builder.AddMarkupContent(60, "<div class=\"card-header\"><i class=\"bi bi-info-lg\"></i>\n\t\t\t\t\t\t\t\t\t<span>Two-Way Session</span></div>\n\t\t\t\t\t\t\t\t");
			builder.OpenElement(61, "div");
			builder.AddAttribute(62, "class", "card-body text-muted");
			builder.AddMarkupContent(63, "<p class=\"card-text\">\n\t\t\t\t\t\t\t\t\t\tVersion B will be compared to version A. That means all the differences will be visualized as the\n\t\t\t\t\t\t\t\t\t\tchanges in the version B compared to version A.\n\t\t\t\t\t\t\t\t\t</p>\n\t\t\t\t\t\t\t\t\t");
			builder.OpenElement(64, "p");
			builder.AddAttribute(65, "class", "card-text");
			builder.AddMarkupContent(66, "\n\t\t\t\t\t\t\t\t\t\tTo calculate what changes have been made\n\t\t\t\t\t\t\t\t\t\tin what particular version exactly, the ");
			builder.OpenElement(67, "a");
			builder.AddAttribute(68, "class", "clickable");
			// The link in the help text switches straight to three-way mode and closes the help.
			builder.AddAttribute(69, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, new Action(() =>
			{
				IsThreeWaySession = true;
				IsHelpShown = false;
			})));
			builder.AddContent(70, "three-way comparison");
			builder.CloseElement();
			builder.AddMarkupContent(71, " is required.\n\t\t\t\t\t\t\t\t\t");
			builder.CloseElement();
			builder.CloseElement();
			builder.CloseElement();
			builder.AddMarkupContent(72, "\n\n\t\t\t\t\t\t\t\n\t\t\t\t\t\t\t");
			builder.AddMarkupContent(73, "<div class=\"card\"><div class=\"card-header\"><i class=\"bi bi-info-lg\"></i>\n\t\t\t\t\t\t\t\t\t<span>Three-Way Session</span></div>\n\t\t\t\t\t\t\t\t<div class=\"card-body text-muted\"><p class=\"card-text\">\n\t\t\t\t\t\t\t\t\t\tThe version A and the changes of version B will be compared to the Base version and the found\n\t\t\t\t\t\t\t\t\t\tchanges will be shown.\n\t\t\t\t\t\t\t\t\t</p></div></div>");
			builder.CloseElement();
		}
		else
		{
			builder.OpenElement(74, "div");
			// The two columns always add up to 12: 3 plus 9 for three-way, 2 plus 10 for two-way.
			builder.AddAttribute(75, "class", (IsThreeWaySession ? "col-3" : "col-2") + " position-relative");
			if (IsThreeWaySession)
			{
				builder.AddMarkupContent(76, "<span class=\"newSessionSvgText\" style=\"position: absolute;top: 24px;left: 29%;font-size: 22px;\">Base</span>");
				builder.AddMarkupContent(77, "<span class=\"newSessionSvgText\" style=\"position: absolute;top: 104px;font-size: 22px;\">A</span>\n\t\t\t\t\t\t\t\t");
				builder.AddMarkupContent(78, "<span class=\"newSessionSvgText\" style=\"position: absolute;top: 130px;font-size: 14px;\">Theirs</span>");
				builder.AddMarkupContent(79, "<span class=\"newSessionSvgText\" style=\"position: absolute;top: 205px;font-size: 22px;\">B</span>\n\t\t\t\t\t\t\t\t");
				builder.AddMarkupContent(80, "<span class=\"newSessionSvgText\" style=\"position: absolute;top: 232px;font-size: 14px;\">Mine</span>");
				builder.AddMarkupContent(81, "<div class=\"col newSessionSvgContainer\"><svg width=\"166px\" height=\"270px\"><g class=\"currentLayer\" style><g class id=\"svg_8\" transform=\"rotate(90 105.66191101074217,128.76394653320315) \"><path fill=\"#919191\" fill-opacity=\"1\" stroke=\"none\" stroke-opacity=\"1\" stroke-width=\"2\" stroke-dasharray=\"none\" stroke-linejoin=\"round\" stroke-linecap=\"butt\" stroke-dashoffset fill-rule=\"nonzero\" opacity=\"1\" marker-start marker-mid marker-end d=\"M68.16161435842514,106.2424165904522 C68.16161435842514,85.24794145233065 84.94338231422626,68.2424165904522 105.66161435842514,68.2424165904522 C126.37984640262403,68.2424165904522 143.16161435842514,85.24794145233065 143.16161435842514,106.2424165904522 C143.16161435842514,127.23689172857371 126.37984640262403,144.2424165904522 105.66161435842514,144.2424165904522 C84.94338231422626,144.2424165904522 68.16161435842514,127.23689172857371 68.16161435842514,106.2424165904522 z\" id=\"svg_9\" class></path>\n\t\t\t\t\t\t\t\t\t\t\t\t<path fill=\"#b8b804\" stroke-width=\"2\" stroke-linejoin=\"round\" stroke-dashoffset fill-rule=\"nonzero\" marker-start marker-mid marker-end id=\"svg_10\" d=\"M89.80068570149757,166.70887513665838 L105.66161738790879,144.24040998400767 L121.52254907432041,166.70887513665838 L113.59208269708199,166.70887513665838 L113.59208269708199,189.28545435409427 L97.73115207873718,189.28545435409427 L97.73115207873718,166.70887513665838 L89.80068570149757,166.70887513665838 z\" style=\"color: rgb(0, 0, 0);\" class></path></g>\n\t\t\t\t\t\t\t\t\t\t\t<g class transform=\"rotate(90 105.66189575195311,229.45075988769534) \" id=\"svg_11\"><path fill=\"#919191\" fill-opacity=\"1\" stroke=\"none\" stroke-opacity=\"1\" stroke-width=\"2\" stroke-dasharray=\"none\" stroke-linejoin=\"round\" stroke-linecap=\"butt\" stroke-dashoffset fill-rule=\"nonzero\" opacity=\"1\" marker-start marker-mid marker-end d=\"M68.16161912679672,206.929301738739 C68.16161912679672,185.9348266006175 84.94338708259785,168.929301738739 105.66161912679674,168.929301738739 C126.37985117099561,168.929301738739 143.16161912679672,185.9348266006175 143.16161912679672,206.929301738739 C143.16161912679672,227.92377687686053 126.37985117099561,244.929301738739 105.66161912679674,244.929301738739 C84.94338708259785,244.929301738739 68.16161912679672,227.92377687686053 68.16161912679672,206.929301738739 z\" id=\"svg_12\" class></path>\n\t\t\t\t\t\t\t\t\t\t\t\t<path fill=\"#b8b804\" stroke-width=\"2\" stroke-linejoin=\"round\" stroke-dashoffset fill-rule=\"nonzero\" marker-start marker-mid marker-end id=\"svg_13\" d=\"M89.80069046986915,267.3957602849452 L105.66162215628037,244.9272951322945 L121.52255384269199,267.3957602849452 L113.5920874654536,267.3957602849452 L113.5920874654536,289.9723395023811 L97.73115684710876,289.9723395023811 L97.73115684710876,267.3957602849452 L89.80069046986915,267.3957602849452 z\" style=\"color: rgb(0, 0, 0);\" class></path></g>\n\t\t\t\t\t\t\t\t\t\t\t<g class id=\"svg_3\"><path fill=\"#919191\" fill-opacity=\"1\" stroke=\"none\" stroke-opacity=\"1\" stroke-width=\"2\" stroke-dasharray=\"none\" stroke-linejoin=\"round\" stroke-linecap=\"butt\" stroke-dashoffset fill-rule=\"nonzero\" opacity=\"1\" marker-start marker-mid marker-end d=\"M8.940696716308594e-7,37.99999564886093 C8.940696716308594e-7,17.005520510739387 16.781768849870787,-0.000004351139068603516 37.50000089406967,-0.000004351139068603516 C58.21823293826856,-0.000004351139068603516 75.00000089406967,17.005520510739387 75.00000089406967,37.99999564886093 C75.00000089406967,58.99447078698245 58.21823293826856,75.99999564886093 37.50000089406967,75.99999564886093 C16.781768849870787,75.99999564886093 8.940696716308594e-7,58.99447078698245 8.940696716308594e-7,37.99999564886093 z\" id=\"svg_1\" class></path>\n\t\t\t\t\t\t\t\t\t\t\t\t<path fill=\"#b8b804\" stroke-width=\"2\" stroke-linejoin=\"round\" stroke-dashoffset fill-rule=\"nonzero\" marker-start marker-mid marker-end id=\"svg_4\" d=\"M21.639072237142102,98.46645419506712 L37.50000392355332,75.9979890424164 L53.36093560996494,98.46645419506712 L45.43046923272652,98.46645419506712 L45.43046923272652,121.04303341250301 L29.569538614381713,121.04303341250301 L29.569538614381713,98.46645419506712 L21.639072237142102,98.46645419506712 z\" style=\"color: rgb(0, 0, 0);\" class></path></g>\n\t\t\t\t\t\t\t\t\t\t\t<g class id=\"svg_16\"><path fill=\"#919191\" fill-opacity=\"1\" stroke=\"none\" stroke-opacity=\"1\" stroke-width=\"2\" stroke-dasharray=\"none\" stroke-linejoin=\"round\" stroke-linecap=\"butt\" stroke-dashoffset fill-rule=\"nonzero\" opacity=\"1\" marker-start marker-mid marker-end d=\"M8.940696716308594e-7,37.99999564886093 C8.940696716308594e-7,17.005520510739387 16.781768849870787,-0.000004351139068603516 37.50000089406967,-0.000004351139068603516 C58.21823293826856,-0.000004351139068603516 75.00000089406967,17.005520510739387 75.00000089406967,37.99999564886093 C75.00000089406967,58.99447078698245 58.21823293826856,75.99999564886093 37.50000089406967,75.99999564886093 C16.781768849870787,75.99999564886093 8.940696716308594e-7,58.99447078698245 8.940696716308594e-7,37.99999564886093 z\" id=\"svg_17\" class></path>\n\t\t\t\t\t\t\t\t\t\t\t\t<path fill=\"#b8b804\" stroke-width=\"2\" stroke-linejoin=\"round\" stroke-dashoffset fill-rule=\"nonzero\" marker-start marker-mid marker-end id=\"svg_18\" d=\"M21.639072237142102,98.46645419506712 L37.50000392355332,75.9979890424164 L53.36093560996494,98.46645419506712 L45.43046923272652,98.46645419506712 L45.43046923272652,121.04303341250301 L29.569538614381713,121.04303341250301 L29.569538614381713,98.46645419506712 L21.639072237142102,98.46645419506712 z\" style=\"color: rgb(0, 0, 0);\" class></path></g>\n\t\t\t\t\t\t\t\t\t\t\t<rect fill=\"#b8b804\" stroke-dashoffset fill-rule=\"nonzero\" id=\"svg_14\" x=\"29.5\" y=\"108.02151489257812\" width=\"16\" height=\"129.4444462885743\" style=\"color: rgb(0, 0, 0);\" class></rect></g></svg></div>");
			}
			else
			{
				builder.AddMarkupContent(82, "<span class=\"newSessionSvgText\" style=\"position: absolute;top: 30px;font-size: 22px;\">A</span>\n\t\t\t\t\t\t\t\t");
				builder.AddMarkupContent(83, "<span class=\"newSessionSvgText\" style=\"position: absolute;top: 57px;font-size: 14px;\">Theirs</span>");
				builder.AddMarkupContent(84, "<span class=\"newSessionSvgText\" style=\"position: absolute;top: 184px;font-size: 22px;\">B</span>\n\t\t\t\t\t\t\t\t");
				builder.AddMarkupContent(85, "<span class=\"newSessionSvgText\" style=\"position: absolute;top: 212px;font-size: 14px;\">Mine</span>");
				builder.AddMarkupContent(86, "<div class=\"col pt-4 newSessionSvgContainer\"><svg width=\"75px\" height=\"230px\"><g class=\"currentLayer\" style><g class><path fill=\"#919191\" fill-opacity=\"1\" stroke=\"none\" stroke-opacity=\"1\" stroke-width=\"2\" stroke-dasharray=\"none\" stroke-linejoin=\"round\" stroke-linecap=\"butt\" stroke-dashoffset fill-rule=\"nonzero\" opacity=\"1\" marker-start marker-mid marker-end d=\"M8.940696716308594e-7,38 C8.940696716308594e-7,17.005524861878456 16.781768849870787,0 37.50000089406967,0 C58.21823293826856,0 75.00000089406967,17.005524861878456 75.00000089406967,38 C75.00000089406967,58.994475138121516 58.21823293826856,76 37.50000089406967,76 C16.781768849870787,76 8.940696716308594e-7,58.994475138121516 8.940696716308594e-7,38 z\" id=\"svg_1\" class></path>\n\t\t\t\t\t\t\t\t\t\t\t\t<path fill=\"#b8b804\" stroke-width=\"2\" stroke-linejoin=\"round\" stroke-dashoffset fill-rule=\"nonzero\" marker-start marker-mid marker-end id=\"svg_4\" d=\"M21.639072237142102,98.46645854620618 L37.50000392355332,75.99799339355548 L53.36093560996494,98.46645854620618 L45.43046923272652,98.46645854620618 L45.43046923272652,121.04303776364208 L29.569538614381713,121.04303776364208 L29.569538614381713,98.46645854620618 L21.639072237142102,98.46645854620618 z\" style=\"color: rgb(0, 0, 0);\" class></path></g>\n\t\t\t\t\t\t\t\t\t\t\t<g class=\"selected\" id=\"svg_5\" transform=\"rotate(-180 37.49999999999999,166.58267211914062) \"><path fill=\"#919191\" fill-opacity=\"1\" stroke=\"none\" stroke-opacity=\"1\" stroke-width=\"2\" stroke-dasharray=\"none\" stroke-linejoin=\"round\" stroke-linecap=\"butt\" stroke-dashoffset fill-rule=\"nonzero\" opacity=\"1\" marker-start marker-mid marker-end d=\"M-5.960464477539064e-8,144.06060922145844 C-5.960464477539064e-8,123.06613408333689 16.78176789619647,106.06060922145844 37.499999940395355,106.06060922145844 C58.21823198459424,106.06060922145844 74.99999994039536,123.06613408333689 74.99999994039536,144.06060922145844 C74.99999994039536,165.05508435957995 58.21823198459424,182.06060922145844 37.499999940395355,182.06060922145844 C16.78176789619647,182.06060922145844 -5.960464477539064e-8,165.05508435957995 -5.960464477539064e-8,144.06060922145844 z\" id=\"svg_6\" class></path>\n\t\t\t\t\t\t\t\t\t\t\t\t<path fill=\"#b8b804\" stroke-width=\"2\" stroke-linejoin=\"round\" stroke-dashoffset fill-rule=\"nonzero\" marker-start marker-mid marker-end id=\"svg_7\" d=\"M21.639071283467786,204.52706776766462 L37.500002969879006,182.0586026150139 L53.360934656290624,204.52706776766462 L45.430468279052214,204.52706776766462 L45.430468279052214,227.1036469851005 L29.569537660707397,227.1036469851005 L29.569537660707397,204.52706776766462 L21.639071283467786,204.52706776766462 z\" style=\"color: rgb(0, 0, 0);\" class></path></g></g></svg></div>");
			}
			builder.CloseElement();

			if (IsThreeWaySession)
			{
				builder.OpenElement(87, "div");
				builder.AddAttribute(88, "class", "col-9");
				builder.OpenElement(89, "div");
				builder.AddAttribute(90, "class", "session-config");

				builder.OpenElement(91, "div");
				builder.AddAttribute(92, "class", "row py-3 drop-area");
				// The branch id on each drop area tells which branch a dropped item belongs to.
				builder.AddAttribute(93, "data-version-id", Branch.Base);
				builder.OpenElement(94, "div");
				builder.AddAttribute(95, "class", "col");
				AddModelConfig(builder, 96, Branch.Base, config => ModelConfigBase = config);
				builder.CloseElement();
				builder.CloseElement();
				builder.AddMarkupContent(105, "\n\n\t\t\t\t\t\t\t\t\t");

				builder.OpenElement(106, "div");
				builder.AddAttribute(107, "class", "row py-4 drop-area");
				builder.AddAttribute(108, "data-version-id", Branch.A);
				builder.OpenElement(109, "div");
				builder.AddAttribute(110, "class", "col");
				AddModelConfig(builder, 111, Branch.A, config => ModelConfigA = config);
				builder.CloseElement();
				builder.CloseElement();
				builder.AddMarkupContent(120, "\n\n\t\t\t\t\t\t\t\t\t");

				builder.OpenElement(121, "div");
				builder.AddAttribute(122, "class", "row py-4 drop-area");
				builder.AddAttribute(123, "data-version-id", Branch.B);
				builder.OpenElement(124, "div");
				builder.AddAttribute(125, "class", "col");
				AddModelConfig(builder, 126, Branch.B, config => ModelConfigB = config);
				builder.CloseElement();
				builder.CloseElement();

				builder.CloseElement();
				builder.CloseElement();
			}
			else
			{
				builder.OpenElement(135, "div");
				builder.AddAttribute(136, "class", "col-10");
				builder.OpenElement(137, "div");
				builder.AddAttribute(138, "class", "session-config");

				builder.OpenElement(139, "div");
				builder.AddAttribute(140, "class", "row my-4 pt-2 drop-area");
				builder.AddAttribute(141, "data-version-id", Branch.A);
				builder.OpenElement(142, "div");
				builder.AddAttribute(143, "class", "col");
				AddModelConfig(builder, 144, Branch.A, config => ModelConfigA = config);
				builder.CloseElement();
				builder.CloseElement();
				builder.AddMarkupContent(153, "\n\n\t\t\t\t\t\t\t\t\t");

				builder.OpenElement(154, "div");
				builder.AddAttribute(155, "class", "row py-4 pb-3");
				builder.OpenElement(156, "div");
				builder.AddAttribute(157, "class", "col text-align-center");
				builder.OpenElement(158, "i");
				builder.AddAttribute(159, "class", "bi bi-arrow-down-up btn btn-default p-2 px-3 border-0 " + (AreControlsDisabled ? "invisible" : ""));
				builder.AddAttribute(160, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, new Action(SwitchAWithB)));
				builder.AddAttribute(161, "title", "Switch Version A with Version B");
				builder.CloseElement();
				builder.CloseElement();
				builder.CloseElement();
				builder.AddMarkupContent(162, "\n\n\t\t\t\t\t\t\t\t\t");

				builder.OpenElement(163, "div");
				builder.AddAttribute(164, "class", "row drop-area");
				builder.AddAttribute(165, "data-version-id", Branch.B);
				builder.OpenElement(166, "div");
				builder.AddAttribute(167, "class", "col");
				AddModelConfig(builder, 168, Branch.B, config => ModelConfigB = config);
				builder.CloseElement();
				builder.CloseElement();

				builder.CloseElement();
				builder.CloseElement();
			}
		}

		builder.CloseElement();
		builder.CloseElement();
		builder.CloseElement();
		builder.AddMarkupContent(177, "\n\n\t\t");

		// Footer with session options and start buttons
		builder.OpenElement(178, "div");
		builder.AddAttribute(179, "class", "modal-footer");
		if (IsAlraNexDesktop)
		{
			builder.OpenElement(180, "input");
			builder.AddAttribute(181, "type", "file");
			builder.AddAttribute(182, "id", "load-session-file");
			builder.AddAttribute(183, "accept", ".ltses");
			builder.CloseElement();
			builder.AddMarkupContent(184, "\n\t\t\t\t");
			builder.OpenElement(185, "button");
			builder.AddAttribute(186, "type", "button");
			builder.AddAttribute(187, "class", "btn btn-default btn-lg open-session m-0 me-auto drop-area");
			// This button is rendered only on desktop. Its disabled state follows
			// AreControlsDisabled.
			builder.AddAttribute(188, "disabled", AreControlsDisabled || !IsAlraNexDesktop);
			builder.AddAttribute(189, "id", "new_session_open_session");
			builder.AddAttribute(190, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, new Func<Task>(BrowseForSessionFile)));
			builder.AddMarkupContent(191, "<i class=\"bi bi-folder\"></i>&nbsp;&nbsp;Open Session\n\t\t\t\t");
			builder.CloseElement();
		}

		// While controls are disabled, a loader replaces the option checkboxes, so they cannot
		// change during a start or test.
		if (AreControlsDisabled)
		{
			builder.AddMarkupContent(192, "<img class=\"loader ajax-loader me-3\" src=\"_content/AlraNex.Blazor/images/ajax-loader.gif\" title=\"Models are currently being validated\" alt=\"Model Validation is in progress\">");
		}
		else
		{
			builder.OpenElement(193, "div");
			builder.AddAttribute(194, "class", "form-check me-3");
			// The tooltip reads the alias of branch A from the shared starter on every render.
			builder.AddAttribute(195, "title", "If enabled let's you cherry-pick changes from Version " + SessionStarter[Branch.A].Alias);
			builder.OpenElement(196, "input");
			builder.AddAttribute(197, "class", "form-check-input m-0 me-2");
			builder.AddAttribute(198, "type", "checkbox");
			builder.AddAttribute(199, "id", "check_cherry_pick_merge");
			builder.AddAttribute(200, "checked", CherryPickMerge);
			builder.AddAttribute(201, "value", BindConverter.FormatValue(CherryPickMerge));
			builder.AddAttribute(202, "onchange", EventCallback.Factory.CreateBinder(this, new Action<bool>(value => CherryPickMerge = value), CherryPickMerge));
			builder.SetUpdatesAttributeName("value");
			builder.CloseElement();
			builder.AddMarkupContent(203, "\n\t\t\t\t\t");
			builder.AddMarkupContent(204, "<label class=\"form-check-label\" for=\"check_cherry_pick_merge\">Cherry-Pick Merge</label>");
			builder.CloseElement();

			builder.OpenElement(205, "div");
			builder.AddAttribute(206, "class", "form-check me-3");
			builder.AddAttribute(207, "title", "If enabled the started session is remembered until the next start of AlraNex");
			builder.OpenElement(208, "input");
			builder.AddAttribute(209, "class", "form-check-input m-0 me-2");
			builder.AddAttribute(210, "type", "checkbox");
			builder.AddAttribute(211, "id", "check_remember_session");
			builder.AddAttribute(212, "checked", RememberSession);
			builder.AddAttribute(213, "value", BindConverter.FormatValue(RememberSession));
			builder.AddAttribute(214, "onchange", EventCallback.Factory.CreateBinder(this, new Action<bool>(value => RememberSession = value), RememberSession));
			builder.SetUpdatesAttributeName("value");
			builder.CloseElement();
			builder.AddMarkupContent(215, "\n\t\t\t\t\t");
			builder.AddMarkupContent(216, "<label class=\"form-check-label\" for=\"check_remember_session\">Remember Session</label>");
			builder.CloseElement();
		}

		builder.OpenElement(217, "div");
		builder.AddAttribute(218, "class", "btn-group m-0");
		builder.AddAttribute(219, "role", "group");
		builder.OpenElement(220, "button");
		builder.AddAttribute(221, "type", "button");
		builder.AddAttribute(222, "id", "new_session_compare");
		// With no perspective chosen, both buttons are primary. Once a session file sets one, only
		// that button stays primary and it also gets the red outline.
		builder.AddAttribute(223, "class", "btn perspective-button\n\t\t\t\t\t\t\t" + (AreControlsDisabled ? "disabled" : "")
			+ "\n\t\t\t\t\t\t\t" + (Perspective == default || Perspective == Models.Perspective.Diff ? "btn-primary" : "btn-default")
			+ "\n\t\t\t\t\t\t\t" + (Perspective == Models.Perspective.Diff ? "red-outline" : ""));
		builder.AddAttribute(224, "disabled", AreControlsDisabled);
		builder.AddAttribute(225, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, new Func<Task>(() => StartSession(PerspectiveEnum.Diff))));
		builder.AddMarkupContent(226, "\n\t\t\t\t\tCompare\n\t\t\t\t");
		builder.CloseElement();
		builder.AddMarkupContent(227, "\n\n\t\t\t\t");
		builder.OpenElement(228, "button");
		builder.AddAttribute(229, "type", "button");
		builder.AddAttribute(230, "id", "new_session_merge");
		builder.AddAttribute(231, "class", "btn perspective-button\n\t\t\t\t\t\t\t" + (AreControlsDisabled ? "disabled" : "")
			+ "\n\t\t\t\t\t\t\t" + (Perspective == default || Perspective == Models.Perspective.Merge ? "btn-primary" : "btn-default")
			+ "\n\t\t\t\t\t\t\t" + (Perspective == Models.Perspective.Merge ? "red-outline" : ""));
		builder.AddAttribute(232, "disabled", AreControlsDisabled);
		builder.AddAttribute(233, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, new Func<Task>(() => StartSession(PerspectiveEnum.Merge))));
		builder.AddMarkupContent(234, "<i class=\"bi bi-lightning-charge-fill\"></i> Merge\n\t\t\t\t");
		builder.CloseElement();
		builder.CloseElement();
		builder.CloseElement();

		builder.CloseElement();
		builder.CloseElement();
	}

	/// <summary>
	/// Adds one ModelConfig editor and uses nine sequence numbers, from sequence to sequence + 8.
	/// Callers space their literal sequences to leave room for this. For example, 96 takes 96 to
	/// 104, and the markup that follows starts at 105. Keep those gaps if parameters are added
	/// here.
	/// </summary>
	private void AddModelConfig(RenderTreeBuilder builder, int sequence, Branch branch, Action<ModelConfig> captureReference)
	{
		builder.OpenComponent<ModelConfig>(sequence);
		builder.AddComponentParameter(sequence + 1, "Branch", branch);
		builder.AddComponentParameter(sequence + 2, "AreControlsDisabled", AreControlsDisabled);
		builder.AddComponentParameter(sequence + 3, "BlazorAppContext", BlazorAppContext);
		builder.AddComponentParameter(sequence + 4, "SessionStarter", SessionStarter);
		// The child gets callbacks rather than state, so all three editors share the single
		// per-branch flag table kept by this dialog.
		builder.AddComponentParameter(sequence + 5, "TestConnection", new Action<Branch>(TestConnection));
		builder.AddComponentParameter(sequence + 6, "CancelTestConnection", new Action<Branch>(async branchToCancel => await CancelTestConnection(branchToCancel)));
		builder.AddComponentParameter(sequence + 7, "IsConnectionTestInProgress", new Func<Branch, bool>(IsConnectionTestInProgress));
		// The reference is written into ModelConfigBase, ModelConfigA or ModelConfigB, which
		// ScrollAllToEnd then uses. A branch that is not rendered keeps whatever reference it had
		// before, so ScrollAllToEnd_Internal checks each one for null.
		builder.AddComponentReferenceCapture(sequence + 8, reference => captureReference((ModelConfig)reference));
		builder.CloseComponent();
	}

	/// <summary>
	/// Drops references so that a lingering callback, such as a delayed scroll or a running test,
	/// cannot keep the dialog's objects alive.
	/// </summary>
	void IDisposable.Dispose()
	{
		Progress = null;
		OnSessionStart = null;

		ModelConfigBase = null;
		ModelConfigA = null;
		ModelConfigB = null;
		_filter = null;
		_isConnectionTestInProgress = null;
		_branches = null;
		_branchNames = null;
		_objRef = null;
	}

	protected override void OnInitialized()
	{
		// Seeds a false flag for each of the three branches, so lookups by branch find an entry
		// from the start. Existing entries are left alone.
		if (_isConnectionTestInProgress.Count() == 0)
		{
			_isConnectionTestInProgress[Branch.Base] = false;
			_isConnectionTestInProgress[Branch.A] = false;
			_isConnectionTestInProgress[Branch.B] = false;
		}

		base.OnInitialized();
	}

	protected override async Task OnAfterRenderAsync(bool firstRender)
	{
		if (firstRender)
		{
			await PerformFirstRenderActions();
		}

		await base.OnAfterRenderAsync(firstRender);
	}

	/// <summary>
	/// Loads a pending session file at most once, because the path is cleared after the attempt
	/// whether it succeeded or not.
	/// </summary>
	private async Task FillDialogFromSessionIfNeeded()
	{
		if (!string.IsNullOrEmpty(_sessionToFillDialogWith))
		{
			await FillDialogWithSession(_sessionToFillDialogWith);
			_sessionToFillDialogWith = null;
		}
	}

	private bool _defaultSessionRestored;
	private List<Identifier> _filter;
	private string _sessionToFillDialogWith;

	private string[] _branchNames;
	private Branch[] _branches = new[] { Branch.Base, Branch.A, Branch.B };
	private DotNetObjectReference<NewSession> _objRef;

	/// <summary>
	/// Runs once, after the first render, because JS interop and child references are only
	/// available then.
	/// </summary>
	private async Task PerformFirstRenderActions()
	{
		_objRef = DotNetObjectReference.Create(this);

		_branchNames = _branches.Select(static branch => branch.ToString()).ToArray();

		// The default session is restored only once, and only when no session file is waiting to
		// be loaded, so an opened file is never overwritten.
		if (!_defaultSessionRestored && string.IsNullOrEmpty(_sessionToFillDialogWith))
		{
			await RestoreDefaultSession();

			_defaultSessionRestored = true;

			// An explicit render is needed because state changed during OnAfterRenderAsync, which
			// does not re-render on its own.
			StateHasChanged();
			ScrollAllToEnd();
		}

		try
		{
			// A failure to hide the loader is logged and does not stop the dialog from working.
			await JS.InvokeVoidAsync("AlraNex.Helper.hideHexagonLoader", Array.Empty<object>());
		}
		catch (Exception exception)
		{
			logger.LogWarning(exception, exception.Message, Array.Empty<object>());
		}
	}

	/// <summary>
	/// Restores the remembered session into the shared starter. On any failure, or when nothing is
	/// stored, it falls back to the example models.
	/// </summary>
	private async Task RestoreDefaultSession()
	{
		try
		{
			var defaultSession = BlazorAppContext.SettingsService.Get<SerializableSession>("defaultSession");
			if (defaultSession is not null)
			{
				#region Check if the default session is allowed in this edition

				var startupConfiguration = StartupConfiguration.Instance;
				var allowedModelSources = SessionFileManager.GetAllAllowedModelSources(Branch.Base);
				var allowedModelTypeConfigurations = ModelSourceConfig.GetAllowedModelTypeConfigurations(allowedModelSources, startupConfiguration.Edition);

				// Every branch, including Base, must have a model type allowed for this edition,
				// even for a two-way session. Otherwise the whole default session is rejected.
				var baseModelType = allowedModelTypeConfigurations.FirstOrDefault(mt => mt.Id == defaultSession.Base.ModelType);
				var aModelType = allowedModelTypeConfigurations.FirstOrDefault(mt => mt.Id == defaultSession.A.ModelType);
				var bModelType = allowedModelTypeConfigurations.FirstOrDefault(mt => mt.Id == defaultSession.B.ModelType);

				if (baseModelType == null || !ModelSourceConfig.IsAllowedModelType(baseModelType, allowedModelSources, startupConfiguration.Edition)
					|| aModelType == null || !ModelSourceConfig.IsAllowedModelType(aModelType, allowedModelSources, startupConfiguration.Edition)
					|| bModelType == null || !ModelSourceConfig.IsAllowedModelType(bModelType, allowedModelSources, startupConfiguration.Edition))
				{
					// This throw is caught below and leads to the example models instead.
					throw new ApplicationException("Default Session contains a model type that is not supported in this edition.");
				}
				#endregion

				// Reset first, so values from an earlier session do not mix with the restored
				// ones.
				BlazorAppContext.SessionService.ResetSessionStarter();

				// Blank fields are skipped and keep the values set by the reset.
				if (!string.IsNullOrWhiteSpace(defaultSession.Base.ModelType))
				{
					SessionStarter[Branch.Base].Type = defaultSession.Base.ModelType;
				}

				if (!string.IsNullOrWhiteSpace(defaultSession.A.ModelType))
				{
					SessionStarter[Branch.A].Type = defaultSession.A.ModelType;
				}

				if (!string.IsNullOrWhiteSpace(defaultSession.B.ModelType))
				{
					SessionStarter[Branch.B].Type = defaultSession.B.ModelType;
				}

				// Model sources are keyed by model type. The connection string is therefore stored
				// under the same key that Type points at.
				if (!string.IsNullOrWhiteSpace(defaultSession.Base.ModelType))
				{
					SessionStarter[Branch.Base].ModelSources[defaultSession.Base.ModelType] = defaultSession.Base.ConnectionString;
				}

				if (!string.IsNullOrWhiteSpace(defaultSession.A.ModelType))
				{
					SessionStarter[Branch.A].ModelSources[defaultSession.A.ModelType] = defaultSession.A.ConnectionString;
				}

				if (!string.IsNullOrWhiteSpace(defaultSession.B.ModelType))
				{
					SessionStarter[Branch.B].ModelSources[defaultSession.B.ModelType] = defaultSession.B.ConnectionString;
				}

				if (!string.IsNullOrWhiteSpace(defaultSession.Base.Alias))
				{
					SessionStarter[Branch.Base].Alias = defaultSession.Base.Alias;
				}

				if (!string.IsNullOrWhiteSpace(defaultSession.A.Alias))
				{
					SessionStarter[Branch.A].Alias = defaultSession.A.Alias;
				}

				if (!string.IsNullOrWhiteSpace(defaultSession.B.Alias))
				{
					SessionStarter[Branch.B].Alias = defaultSession.B.Alias;
				}

				// Returning here skips the example-model fallback below.
				return;
			}
		}
		catch (Exception exception)
		{
			logger.LogWarning(exception, exception.Message, Array.Empty<object>());
		}

		// Reached when no default session is stored, or when reading or validating it failed.
		await UseExampleModels();
	}

	private IAlraNexSession Session => BlazorAppContext.Context.SessionFileManager.GetActiveSessionContext();
	private Dictionary<Branch, BranchConfiguration> SessionStarter => BlazorAppContext.SessionService.SessionStarter;

	private bool AreAliasesMutuallyExclusive()
	{
		return SessionStarter[Branch.A].Alias != SessionStarter[Branch.B].Alias;
	}

	/// <summary>
	/// Resets the starter to the bundled example files, and also hides the help and turns
	/// remembering back on.
	/// </summary>
	private async Task UseExampleModels()
	{
		IsHelpShown = false;
		RememberSession = true;

		Dictionary<Branch, ExampleModel> exampleModels = ConfigManager.GetExampleModels();

		BlazorAppContext.SessionService.ResetSessionStarter();
		SessionStarter[Branch.Base].ModelSources["ea+file://"] = exampleModels[Branch.Base].FilePath;
		SessionStarter[Branch.A].ModelSources["ea+file://"] = exampleModels[Branch.A].FilePath;
		SessionStarter[Branch.B].ModelSources["ea+file://"] = exampleModels[Branch.B].FilePath;
		SessionStarter[Branch.Base].Type = "ea+file://";
		SessionStarter[Branch.A].Type = "ea+file://";
		SessionStarter[Branch.B].Type = "ea+file://";

		try
		{
			await JS.InvokeVoidAsync("AlraNex.Dialogs.animateBranches", "success");
		}
		catch (Exception exception)
		{
			logger.LogWarning(exception, exception.Message, Array.Empty<object>());
		}

		ScrollAllToEnd();
	}

	/// <summary>
	/// Stores the path as pending before the render, so a first render triggered meanwhile will not
	/// restore the default session over it.
	/// </summary>
	public async Task OpenSessionFile(string filePath)
	{
		_sessionToFillDialogWith = filePath;
		StateHasChanged();

		await FillDialogFromSessionIfNeeded();
	}

	/// <summary>
	/// Any failure while loading is only logged. A null session from the file manager produces a
	/// user-visible read error instead.
	/// </summary>
	private async Task FillDialogWithSession(string sessionFilePath)
	{
		try
		{
			if (!string.IsNullOrWhiteSpace(sessionFilePath))
			{
				var session = BlazorAppContext.Context.SessionFileManager.LoadSessionFromFile(sessionFilePath);
				if (session is null)
				{
					await BlazorAppContext.ToastService.ShowError("The session file could not be read. Please consult the log for details.", "Read Error");
				}
				else
				{
					await BlazorAppContext.SessionService.LoadSessionIntoStarter(session);

					// The perspective saved in UIConfiguration wins when present, mapping Compare
					// to Diff and anything else to Merge. Without it, DiffMode picks Diff when
					// true and Merge when false.
					Perspective = session.UIConfiguration?.Perspective != null ? session.UIConfiguration.Perspective == PerspectiveEnum.Diff ? Models.Perspective.Diff : Models.Perspective.Merge : session.DiffMode ? Models.Perspective.Diff : Models.Perspective.Merge;
					IsThreeWaySession = session.IsThreeWaySession;
					CherryPickMerge = session.Mode == StartupMode.CherryPickMerge;
					// The filter from the file is kept and passed to StartSession. Loading example
					// models or the default session does not clear it.
					_filter = session.Filter;
					IsHelpShown = false;
					// A session loaded from a file is not remembered by default. The user has to
					// tick the box again.
					RememberSession = false;

					StateHasChanged();

					try
					{
						await JS.InvokeVoidAsync("AlraNex.Dialogs.animateBranches", "success");
					}
					catch (Exception exception)
					{
						logger.LogWarning(exception, exception.Message, Array.Empty<object>());
					}
				}
			}
		}
		catch (Exception exception)
		{
			logger.LogWarning(exception, exception.Message, Array.Empty<object>());
		}
	}

	/// <summary>
	/// Returns as soon as the work is queued, without waiting for the user to pick a file. The
	/// native browse dialog and the session load run through InvokeAsync on the renderer's
	/// dispatcher.
	/// </summary>
	public async Task BrowseForSessionFile()
	{
		await Task.Run(() =>
		{
			_ = InvokeAsync(async () =>
			{
				try
				{
					var filePath = BlazorAppContext.DialogService.BrowseForSessionFile();
					await OpenSessionFile(filePath);
				}
				catch (Exception exception)
				{
					logger.LogWarning(exception, exception.Message, Array.Empty<object>());
				}
			});
		});
	}

	/// <summary>
	/// AreControlsDisabled doubles as a re-entry guard, so a second click while a start is running
	/// does nothing.
	/// </summary>
	private async Task StartSession(PerspectiveEnum perspective)
	{
		if (AreControlsDisabled)
		{
			return;
		}

		try
		{
			await JS.InvokeVoidAsync("AlraNex.Helper.setImpactedDiagramsFilterDropdownMaxHeight", Array.Empty<object>());

			// Controls are disabled before the render below, so the buttons show as disabled while
			// the session is being created.
			AreControlsDisabled = true;
			IsHelpShown = false;

			// Important:
			// This is a short running task (compared to session creation).
			// Nevertheless, we have to do it like this - with Invoke, followed by an extra SessionCreation task.
			// Otherwise the View is refreshed even after SessionCreation is finished (causing the editors to show up before diagrams are ready!?!?!?).
			await InvokeAsync(StateHasChanged);

			// Session creation runs on a pool thread and is awaited, so the finally block
			// re-enables the controls only after the start has finished or thrown.
			await Task.Run(async () =>
			{
				var startInfo = new SessionStartInfo
						{
							IsThreeWay = IsThreeWaySession,
							RememberSession = RememberSession,
							Filter = _filter,
							Perspective = perspective,
							CheckForOutdatedSession = false
						};
				// The mode is set only when cherry-pick is checked. Otherwise SessionStartInfo
				// keeps its default mode.
				if (CherryPickMerge)
				{
					startInfo.Mode = StartupMode.CherryPickMerge;
				}

				await BlazorAppContext.ToastService.Clear();

				var succeeded = await BlazorAppContext.SessionService.StartSessionFromStarter(startInfo, Progress);
				// On success the custom root is cleared. On failure the modal is shaken and stays
				// open for the user to correct input.
				if (succeeded)
				{
					BlazorAppContext.ClearCustomRoot();
				}
				else
				{
					await JS.InvokeVoidAsync("AlraNex.Helper.shakeControl", ".modal");
				}
			});
		}
		catch (Exception exception)
		{
			BlazorAppContext.NotificationService.ShowWarning(new DetailedNotificationModel(exception));
			logger.LogWarning(exception, exception.Message, Array.Empty<object>());
		}
		finally
		{
			AreControlsDisabled = false;
		}
	}

	/// <summary>
	/// Marks the branch as testing and disables the dialog before the check starts. The check then
	/// runs off the render thread, so the UI stays responsive and can offer a cancel.
	/// </summary>
	private void TestConnection(Branch branch)
	{
		_isConnectionTestInProgress[branch] = true;
		AreControlsDisabled = true;
		var run = ++_connectionTestRun;

		StateHasChanged();

		_ = Task.Run(async () =>
		{
			try
			{
				try
				{
					var modelSource = SessionStarter[branch].GetCurrentModelSource();
					var response = BlazorAppContext.MergeController.IsConnectionEstablishable(modelSource);

					// A cancel clears this flag while the check is still running. In that case the
					// result is dropped without a toast or animation, and the check itself is not
					// stopped.
					if (run == _connectionTestRun && _isConnectionTestInProgress[branch])
					{
						if (response.IsConnectionEstablishable)
						{
							await BlazorAppContext.ToastService.ShowSuccess("Connection is establishable.", "Test Connection Success");

							try
							{
								await JS.InvokeVoidAsync("AlraNex.Dialogs.animateBranch", branch.ToString(), "success");
							}
							catch (Exception exception)
							{
								logger.LogWarning(exception, exception.Message, Array.Empty<object>());
							}
						}
						else
						{
							await BlazorAppContext.ToastService.ShowError(string.IsNullOrEmpty(response.ErrorMessage) ? "Connection is not establishable." : response.ErrorMessage, "Test Connection Error");

							try
							{
								await JS.InvokeVoidAsync("AlraNex.Dialogs.animateBranch", branch.ToString(), "error");
							}
							catch (Exception exception)
							{
								logger.LogWarning(exception, exception.Message, Array.Empty<object>());
							}

							// This only adds a hint toast after the error toast. The error text is
							// matched literally, so a different driver message gets no tip.
							if(response.ErrorMessage?.Contains("Data source name not found")??false)
							{
								await BlazorAppContext.ToastService.ShowWarning("Please ensure that the correct database connector drivers are installed on your machine.", "Tip");
							}
						}
					}
				}
				catch (Exception exception)
				{
					logger.LogWarning(exception, exception.Message, Array.Empty<object>());
				}
			}
			finally
			{
				// This runs on success, failure and exception alike. The flag and the disabled
				// state are reset unless a newer test has started, and InvokeAsync moves the
				// re-render back onto the renderer's dispatcher because this code runs on a pool
				// thread.
				if (run == _connectionTestRun)
				{
					_isConnectionTestInProgress[branch] = false;
					AreControlsDisabled = false;
				}

				await InvokeAsync(StateHasChanged);
			}
		});
	}

	private bool IsConnectionTestInProgress(Branch branch)
	{
		return _isConnectionTestInProgress[branch];
	}

	/// <summary>
	/// Cancelling only flips the flag and re-enables the controls. The check already running still
	/// finishes in the background, and its result is ignored by the flag test in TestConnection.
	/// </summary>
	private async Task CancelTestConnection(Branch branch)
	{
		_isConnectionTestInProgress[branch] = false;
		AreControlsDisabled = false;

		await InvokeAsync(StateHasChanged);
	}

	/// <summary>
	/// Swaps the whole branch configurations between A and B, but each slot keeps its own alias.
	/// For example, if A is "Theirs" on file X and B is "Mine" on file Y, afterwards A is "Theirs"
	/// on file Y and B is "Mine" on file X.
	/// </summary>
	private void SwitchAWithB()
	{
		var aConfig = SessionStarter[Branch.A];
		var bConfig = SessionStarter[Branch.B];

		var diffAlias = aConfig.Alias;
		var mergeAlias = bConfig.Alias;

		// The two objects are exchanged, not copied. Each one therefore carries its own model
		// sources and type into the other slot.
		SessionStarter[Branch.A] = bConfig;
		SessionStarter[Branch.B] = aConfig;

		// Writing the saved aliases back after the exchange is what keeps them tied to the slot
		// instead of travelling with the configuration.
		SessionStarter[Branch.A].Alias = diffAlias;
		SessionStarter[Branch.B].Alias = mergeAlias;

		ScrollAllToEnd();
	}

	/// <summary>
	/// Scrolls right away and once more after 250 ms. The second pass catches editors that were
	/// re-rendered or captured only after this call.
	/// </summary>
	private void ScrollAllToEnd()
	{
		ScrollAllToEnd_Internal();

		// The delayed pass is fire-and-forget on a pool thread, and any exception it throws is not
		// observed.
		_ = Task.Delay(250).ContinueWith(task => ScrollAllToEnd_Internal());
	}

	private void ScrollAllToEnd_Internal()
	{
		if (ModelConfigBase != null)
		{
			ModelConfigBase.ScrollToEnd();
		}

		if (ModelConfigA != null)
		{
			ModelConfigA.ScrollToEnd();
		}

		if (ModelConfigB != null)
		{
			ModelConfigB.ScrollToEnd();
		}
	}

	private void EnableThreeWay(bool threeWay)
	{
		IsThreeWaySession = threeWay;
		IsHelpShown = false;

		ScrollAllToEnd();
	}
}
