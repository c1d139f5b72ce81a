// Stand-in for Telerik.Windows.Documents.Flow.FormatProviders.Rtf (Telerik Document Processing,
// not served here): RTF import of the subset EA writes for notes and linked documents. Reads plain
// text, \par and \line, \b \i \ul (\plain resets), \'hh bytes in the \ansicpg code page, \uN with
// \ucN fallback skipping, \~ \{ \} \\ and typographic symbols; destination groups (font and colour
// tables, stylesheet, info, pictures, \* groups) are skipped.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using Telerik.Windows.Documents.Flow.Model;

namespace Telerik.Windows.Documents.Flow.FormatProviders.Rtf
{
    /// <summary>
    /// Parses RTF text one character at a time into paragraphs of runs that carry only bold, italic
    /// and underline, saving the format on a stack at each group and merging adjacent runs of equal
    /// format. Telerik's importer also keeps fonts, sizes, colours and images; this stub has no
    /// place for them and drops them.
    /// </summary>
    public class RtfFormatProvider
    {
        /// <summary>
        /// A group that opens with one of these words is skipped along with its nested groups. As a
        /// result pictures, headers and footers are missing from this stub's result, whereas
        /// Telerik's importer keeps them in the document.
        /// </summary>
        private static readonly HashSet<string> SkippedDestinations = new HashSet<string>
        {
            "fonttbl", "colortbl", "stylesheet", "info", "pict", "header", "headerl", "headerr", "headerf",
            "footer", "footerl", "footerr", "footerf", "listtable", "listoverridetable", "rsidtbl",
            "generator", "xmlnstbl", "themedata", "colorschememapping", "latentstyles", "datastore",
            "object", "filetbl", "revtbl", "fldinst", "nonshppict"
        };

        private static readonly Dictionary<string, string> Symbols = new Dictionary<string, string>
        {
            ["line"] = "\n", ["tab"] = "\t", ["emdash"] = "\u2014", ["endash"] = "\u2013", ["bullet"] = "\u2022",
            ["lquote"] = "\u2018", ["rquote"] = "\u2019", ["ldblquote"] = "\u201c", ["rdblquote"] = "\u201d",
            ["emspace"] = " ", ["enspace"] = " "
        };

        private sealed class State
        {
            public bool Bold, Italic, Underline, Skip;
            public int Uc = 1;
            public State Clone() => (State)MemberwiseClone();
        }

        public bool CanImport => true;

        public RadFlowDocument Import(Stream input)
        {
            using var reader = new StreamReader(input, Encoding.UTF8, true, 4096, leaveOpen: true);
            string rtf = reader.ReadToEnd();
            var document = new RadFlowDocument();
            var paragraph = new Paragraph();
            var state = new State();
            var stack = new Stack<State>();
            var bytes = new List<byte>();
            Encoding encoding = CodePagesEncodingProvider.Instance.GetEncoding(1252);
            int skipChars = 0, i = 0;
            bool groupStart = false;

            void Append(string text)
            {
                Run last = paragraph.Inlines.Count > 0 ? paragraph.Inlines[^1] : null;
                if (last != null && last.Bold == state.Bold && last.Italic == state.Italic && last.Underline == state.Underline)
                    last.Text += text;
                else
                    paragraph.Inlines.Add(new Run { Text = text, Bold = state.Bold, Italic = state.Italic, Underline = state.Underline });
            }

            void Flush()
            {
                if (bytes.Count == 0) return;
                Append(encoding.GetString(bytes.ToArray()));
                bytes.Clear();
            }

            void NewParagraph()
            {
                document.Paragraphs.Add(paragraph);
                paragraph = new Paragraph();
            }

            while (i < rtf.Length)
            {
                char c = rtf[i++];
                bool atGroupStart = groupStart;
                groupStart = false;
                if (c == '{' || c == '}')
                {
                    Flush();
                    skipChars = 0;
                    if (c == '{') { stack.Push(state.Clone()); groupStart = true; }
                    else if (stack.Count > 0) state = stack.Pop();
                    continue;
                }
                if (c == '\r' || c == '\n') continue;
                if (c != '\\')
                {
                    if (state.Skip) continue;
                    if (skipChars > 0) { skipChars--; continue; }
                    Flush();
                    Append(c.ToString());
                    continue;
                }
                if (i >= rtf.Length) break;
                char n = rtf[i++];
                if (n == '\'')
                {
                    int length = System.Math.Min(2, rtf.Length - i);
                    bool ok = byte.TryParse(rtf.AsSpan(i, length), NumberStyles.HexNumber, null, out byte b);
                    i += length;
                    if (state.Skip) continue;
                    if (skipChars > 0) { skipChars--; continue; }
                    if (ok) bytes.Add(b);
                    continue;
                }
                if (n == '*') { state.Skip = true; continue; }
                if (!char.IsAsciiLetter(n))
                {
                    if (state.Skip) continue;
                    if (skipChars > 0) { skipChars--; continue; }
                    Flush();
                    if (n == '\\' || n == '{' || n == '}') Append(n.ToString());
                    else if (n == '~') Append("\u00a0");
                    else if (n == '_') Append("-");
                    else if (n == '\r' || n == '\n') NewParagraph();
                    continue;
                }
                int start = i - 1;
                while (i < rtf.Length && char.IsAsciiLetter(rtf[i])) i++;
                string word = rtf[start..i];
                int? param = null;
                int paramStart = i;
                if (i < rtf.Length && (rtf[i] == '-' || char.IsAsciiDigit(rtf[i])))
                {
                    i++;
                    while (i < rtf.Length && char.IsAsciiDigit(rtf[i])) i++;
                    if (int.TryParse(rtf.AsSpan(paramStart, i - paramStart), out int p)) param = p;
                }
                if (i < rtf.Length && rtf[i] == ' ') i++;
                if (atGroupStart && SkippedDestinations.Contains(word)) state.Skip = true;
                if (state.Skip) continue;
                if (skipChars > 0) { skipChars--; continue; }
                Flush();
                switch (word)
                {
                    case "par": NewParagraph(); break;
                    case "b": state.Bold = param != 0; break;
                    case "i": state.Italic = param != 0; break;
                    case "ul": state.Underline = param != 0; break;
                    case "ulnone": state.Underline = false; break;
                    case "plain": state.Bold = state.Italic = state.Underline = false; break;
                    case "uc": state.Uc = param ?? 1; break;
                    case "u":
                        if (param.HasValue) Append(((char)(param.Value & 0xFFFF)).ToString());
                        skipChars = state.Uc;
                        break;
                    case "ansicpg":
                        if (param.HasValue)
                            encoding = CodePagesEncodingProvider.Instance.GetEncoding(param.Value) ?? Encoding.GetEncoding(param.Value);
                        break;
                    default:
                        if (Symbols.TryGetValue(word, out string symbol)) Append(symbol);
                        break;
                }
            }
            Flush();
            if (paragraph.Inlines.Count > 0 || document.Paragraphs.Count == 0) document.Paragraphs.Add(paragraph);
            return document;
        }
    }
}
