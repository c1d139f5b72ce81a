using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using System;

namespace AlraNex.Blazor.Dialogs;

public class AboutBox : ComponentBase, IDisposable
{
	/// <summary>
	/// Supplies the dialog service that Close uses, so the parent must set it before the button can
	/// be clicked.
	/// </summary>
	[Parameter] public BlazorAppContext BlazorAppContext { get; set; }

	/// <summary>
	/// Each sequence number marks a fixed position that the renderer uses for diffing, so the
	/// numbers must stay unique and in ascending order within this method.
	/// </summary>
	protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
	{
		__builder.OpenElement(0, "div");
		__builder.AddAttribute(1, "id", "about_box");
		__builder.AddMarkupContent(2, "<div class=\"modal-header\"><h4 class=\"modal-title\">AlraNex</h4></div>\n\n\t");
		__builder.OpenElement(3, "div");
		__builder.AddAttribute(4, "class", "modal-body");
		__builder.AddAttribute(5, "style", "width: 500px;");
		__builder.AddMarkupContent(6, "<img src=\"_content/AlraNex.Blazor/images/logos/AlraNex_Logo_72dpi.png\" alt=\"AlraNex\">\n\t\t");
		__builder.AddMarkupContent(7, "<div>Copyright © MelteBex Software GmbH</div>\n\t\t");
		__builder.OpenElement(8, "a");
		__builder.AddAttribute(9, "href", "https://meltebex.example/alranex");
		__builder.AddAttribute(10, "target", "_blank");
		__builder.AddContent(11, "https://meltebex.example/alranex");
		__builder.CloseElement();
		__builder.CloseElement();
		__builder.AddMarkupContent(12, "\n\n\t");
		__builder.OpenElement(13, "div");
		__builder.AddAttribute(14, "class", "modal-footer");
		__builder.OpenElement(15, "div");
		__builder.AddAttribute(16, "id", "about_version");
		__builder.AddAttribute(17, "class", "m-0 me-auto text-muted");
		__builder.AddContent(18, "Version ");
		// The version text is read from a static display-version property on every render.
		__builder.AddContent(19, AlraNex.Backend.Implementation.Utils.AlraNexVersion.DisplayVersion);
		__builder.CloseElement();
		__builder.AddMarkupContent(20, "\n\n\t\t\n\t\t");
		__builder.OpenElement(21, "button");
		__builder.AddAttribute(22, "id", "information_dialog_close");
		__builder.AddAttribute(23, "class", "btn btn-default");
		__builder.AddAttribute(24, "type", "button");
		// Binding through EventCallback with this component as receiver makes the component
		// re-render after the click is handled.
		__builder.AddAttribute<MouseEventArgs>(25, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, new Action(Close)));
		__builder.AddContent(26, "Close");
		__builder.CloseElement();
		__builder.CloseElement();
		__builder.CloseElement();
	}

	/// <summary>
	/// Runs when the renderer disposes the component and releases the reference to the shared app
	/// context.
	/// </summary>
	void IDisposable.Dispose()
	{
		BlazorAppContext = null;
	}

	private void Close()
	{
		BlazorAppContext.DialogService.CloseDialog();
	}
}
