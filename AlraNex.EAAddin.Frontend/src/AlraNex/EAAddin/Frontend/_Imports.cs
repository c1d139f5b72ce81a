/*
 * Component with an empty render tree that only gathers shared namespace imports; rendering it
 * outputs nothing.
 */
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;

namespace AlraNex.EAAddin.Frontend
{
	public class _Imports : ComponentBase
	{
		protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
		{
		}
	}
}
