/*
 * Declares an empty component that renders nothing. Its using directives bring Blazor, forms,
 * routing, JS interop and the app's own namespaces into scope.
 */
using System.Net.Http;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.Web.Virtualization;
using Microsoft.JSInterop;
using AlraNex.Blazor;
using AlraNex.Blazor.Shared;

namespace AlraNex.Blazor
{
	public class _Imports : ComponentBase
	{
		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
		}
	}
}
