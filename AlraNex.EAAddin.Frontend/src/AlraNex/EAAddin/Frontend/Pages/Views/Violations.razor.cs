using Microsoft.AspNetCore.Components;

namespace AlraNex.EAAddin.Frontend.Pages.Views {
	
	[Route("/violations")]
	public partial class Violations : ComponentBase {}
}
