// Stand-in for Telerik UI for Blazor rendering plain HTML: the editor tool descriptions (a tool set is
// a list of commands; 070 PropertyRow keeps one while its editor itself runs in the app's own script).
namespace Telerik.Blazor.Components.Editor
{
	public interface IEditorTool
	{
		/// <summary>The editing command the tool runs (document.execCommand name).</summary>
		string CommandName { get; }
	}

	public abstract class ButtonTool(string commandName) : IEditorTool
	{
		public string CommandName { get; } = commandName;
	}

	public class EditorButtonGroup(params ButtonTool[] tools) : IEditorTool
	{
		public IReadOnlyList<ButtonTool> Tools { get; } = tools;
		public string CommandName => null;
	}

	public class Bold() : ButtonTool("bold");
	public class Italic() : ButtonTool("italic");
	public class Underline() : ButtonTool("underline");
	public class UnorderedList() : ButtonTool("insertUnorderedList");
	public class OrderedList() : ButtonTool("insertOrderedList");
	public class SuperScript() : ButtonTool("superscript");
	public class SubScript() : ButtonTool("subscript");
	public class CreateLink() : ButtonTool("createLink");
	public class Unlink() : ButtonTool("unlink");

	public class ForeColor : IEditorTool
	{
		public string CommandName => "foreColor";
	}
}
