/*
 * Renders an information dialog with a header title, a fixed-width message body and a footer Close
 * button, taking all text from the Context parameter. Clicking Close asks the app context's dialog
 * service to close the dialog. Disposal drops both parameter references.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace AlraNex.Blazor.Dialogs
{
    public class Information : ComponentBase, IDisposable
    {
        [Parameter]
        public BlazorAppContext BlazorAppContext { get; set; }

        [Parameter]
        public Models.Dialogs.InformationDialogContext Context { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "id", "information_dialog");
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "modal-header");
            builder.OpenElement(4, "h4");
            builder.AddAttribute(5, "class", "modal-title");
            builder.AddContent(6, Context.Title);
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(7, "\n\n\t");
            builder.OpenElement(8, "div");
            builder.AddAttribute(9, "class", "modal-body");
            builder.AddAttribute(10, "style", "width: 550px;");
            builder.OpenElement(11, "span");
            // The cast to MarkupString makes the message render as HTML markup rather than as
            // escaped text.
            builder.AddContent(12, (MarkupString)Context.Message);
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(13, "\n\n\t");
            builder.OpenElement(14, "div");
            builder.AddAttribute(15, "class", "modal-footer");
            builder.OpenElement(16, "button");
            builder.AddAttribute(17, "id", "information_dialog_close");
            // Only a CssClass of exactly "error" gives "btn btn-default". Any other value,
            // including null, gives "btn btn-primary".
            builder.AddAttribute(18, "class", "btn " + (Context.CssClass == "error" ? "btn-default" : "btn-primary"));
            builder.AddAttribute(19, "type", "button");
            builder.AddAttribute(20, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Close));
            builder.AddContent(21, "Close");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Because this is an explicit interface implementation, it is reachable only through
        /// IDisposable. Once both references are null, rendering or closing the component would
        /// throw.
        /// </summary>
        void IDisposable.Dispose()
        {
            BlazorAppContext = null;
            Context = null;
        }

        private void Close()
        {
            BlazorAppContext.DialogService.CloseDialog();
        }
    }
}
