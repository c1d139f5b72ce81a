// Stand-in for Telerik.Windows.Documents.Flow.Model (Telerik Document Processing, not served
// here): a flow document as paragraphs of formatted runs, the part RTF import and HTML export use.
using System.Collections.Generic;

namespace Telerik.Windows.Documents.Flow.Model
{
    public class RadFlowDocument
    {
        public List<Paragraph> Paragraphs { get; } = new List<Paragraph>();
    }

    public class Paragraph
    {
        public List<Run> Inlines { get; } = new List<Run>();
    }

    public class Run
    {
        public string Text { get; set; } = "";
        public bool Bold { get; set; }
        public bool Italic { get; set; }
        public bool Underline { get; set; }
    }
}
