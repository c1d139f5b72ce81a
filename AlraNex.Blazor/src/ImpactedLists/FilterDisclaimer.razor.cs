/*
 * Shows a dismissible warning banner while the ImpactedVm parameter reports that a session filter
 * was applied initially. The close button clears that flag on the view model itself, not on
 * component state, which hides the banner on the next render.
 */
using AlraNex.Blazor.Models.Impacted;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System;

namespace AlraNex.Blazor.ImpactedLists
{
	public class FilterDisclaimer : ComponentBase, IDisposable
	{
		protected override void BuildRenderTree(RenderTreeBuilder __builder)
		{
			// Impacted is read without a null check, so the parameter must be supplied before the
			// first render.
			if (Impacted.HasInitialFilterInSession)
			{
				__builder.OpenElement(0, "div");
				__builder.AddAttribute(1, "class", "disclaimer alert-warning show");
				__builder.AddAttribute(2, "role", "alert");
				__builder.AddMarkupContent(3, "<strong>Info!</strong> List is filtered using a session filter and may not show everything.\n\t\t");
				__builder.OpenElement(4, "button");
				__builder.AddAttribute(5, "type", "button");
				__builder.AddAttribute(6, "class", "btn-close float-right");
				__builder.AddAttribute(7, "data-dismiss", "alert");
				__builder.AddAttribute(8, "aria-label", "Close");
				__builder.AddAttribute(9, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, DismissFilterDisclaimer));
				__builder.AddAttribute(10, "title", "Dismiss");
				__builder.CloseElement();
				__builder.CloseElement();
			}
		}
		#nullable enable
		[Parameter]
		public ImpactedVm? Impacted { get; set; }

		void IDisposable.Dispose()
		{
			Impacted = null;
		}

		private void DismissFilterDisclaimer()
		{
			// Because the callback is bound to this component, Blazor re-renders it after the
			// handler runs, and the banner branch is then skipped.
			Impacted!.HasInitialFilterInSession = false;
		}
	}
}
