// Stand-in for Telerik.Windows.Documents.Flow.FormatProviders.Html (Telerik Document Processing,
// not served here): HTML export of a RadFlowDocument, one <p> a paragraph, <b>/<i>/<u> for runs.
// Fragment level writes only the body element, Document level the whole page.
using System.Text;
using Telerik.Windows.Documents.Flow.Model;

namespace Telerik.Windows.Documents.Flow.FormatProviders.Html
{
    /// <summary>
    /// Writes a body element with one p per paragraph and each run's escaped text wrapped in u,
    /// then i, then b, so b ends up outermost. Fragment returns only the body; Document wraps it in
    /// a page with an empty title.
    /// </summary>
    public enum DocumentExportLevel
    {
        Document,
        Fragment
    }

    public class HtmlExportSettings
    {
        public DocumentExportLevel DocumentExportLevel { get; set; } = DocumentExportLevel.Document;
    }

    public class HtmlFormatProvider
    {
        public HtmlExportSettings ExportSettings { get; set; } = new HtmlExportSettings();

        public bool CanExport => true;

        public string Export(RadFlowDocument document)
        {
            var html = new StringBuilder("<body>");
            foreach (Paragraph paragraph in document.Paragraphs)
            {
                html.Append("<p>");
                foreach (Run run in paragraph.Inlines)
                {
                    string text = Encode(run.Text);
                    if (run.Underline) text = $"<u>{text}</u>";
                    if (run.Italic) text = $"<i>{text}</i>";
                    if (run.Bold) text = $"<b>{text}</b>";
                    html.Append(text);
                }
                html.Append("</p>");
            }
            html.Append("</body>");
            return ExportSettings.DocumentExportLevel == DocumentExportLevel.Fragment
                ? html.ToString()
                : $"<!DOCTYPE html><html><head><meta charset=\"utf-8\" /><title></title></head>{html}</html>";
        }

        private static string Encode(string text)
        {
            var sb = new StringBuilder(text.Length);
            foreach (char c in text)
            {
                sb.Append(c switch
                {
                    '&' => "&amp;",
                    '<' => "&lt;",
                    '>' => "&gt;",
                    '"' => "&quot;",
                    '\u00a0' => "&nbsp;",
                    '\n' => "<br />",
                    _ => c.ToString()
                });
            }
            return sb.ToString();
        }
    }
}
