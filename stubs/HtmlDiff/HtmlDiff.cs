// Stand-in for htmldiff.net (HtmlDiff.HtmlDiff, not served here): word-level diff of two HTML
// strings. Tags, words, whitespace runs and single other characters are the tokens; the longest
// common token sequence stays as it is, removed text is wrapped in <del class='diffdel'>, added text
// in <ins class='diffins'> (a replaced run gets class 'diffmod' on both). Tags of the new text are
// kept, tags only in the old text are dropped.
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace HtmlDiff
{
    public class HtmlDiff
    {
        private static readonly Regex Tokenizer = new Regex(@"<[^>]*>|\s+|[\w&#;]+|.", RegexOptions.Singleline);
        private readonly string oldText;
        private readonly string newText;

        public HtmlDiff(string oldText, string newText)
        {
            this.oldText = oldText ?? "";
            this.newText = newText ?? "";
        }

        public bool IgnoreWhitespaceDifferences { get; set; }

        public string Build()
        {
            var a = Tokens(oldText);
            var b = Tokens(newText);
            int start = 0, endA = a.Count, endB = b.Count;
            while (start < endA && start < endB && Same(a[start], b[start])) start++;
            while (endA > start && endB > start && Same(a[endA - 1], b[endB - 1])) { endA--; endB--; }
            // lcs[i, j]: length of the common sequence of a[i..endA) and b[j..endB).
            var lcs = new int[endA - start + 1, endB - start + 1];
            for (int i = endA - 1; i >= start; i--)
                for (int j = endB - 1; j >= start; j--)
                    lcs[i - start, j - start] = Same(a[i], b[j]) ? lcs[i - start + 1, j - start + 1] + 1
                        : System.Math.Max(lcs[i - start + 1, j - start], lcs[i - start, j - start + 1]);
            var result = new StringBuilder();
            for (int k = 0; k < start; k++) result.Append(b[k]);
            var removed = new List<string>();
            var added = new List<string>();
            int x = start, y = start;
            while (x < endA || y < endB)
            {
                if (x < endA && y < endB && Same(a[x], b[y]))
                {
                    Flush(result, removed, added);
                    result.Append(b[y]);
                    x++; y++;
                }
                else if (y < endB && (x == endA || lcs[x - start, y + 1 - start] >= lcs[x + 1 - start, y - start])) added.Add(b[y++]);
                else removed.Add(a[x++]);
            }
            Flush(result, removed, added);
            for (int k = endB; k < b.Count; k++) result.Append(b[k]);
            return result.ToString();
        }

        private bool Same(string left, string right) =>
            left == right || (IgnoreWhitespaceDifferences && left.Trim().Length == 0 && right.Trim().Length == 0);

        private static List<string> Tokens(string text)
        {
            var list = new List<string>();
            foreach (Match match in Tokenizer.Matches(text)) list.Add(match.Value);
            return list;
        }

        private static void Flush(StringBuilder result, List<string> removed, List<string> added)
        {
            bool both = removed.Exists(t => !IsTag(t)) && added.Exists(t => !IsTag(t));
            Wrap(result, removed, "del", both ? "diffmod" : "diffdel", false);
            Wrap(result, added, "ins", both ? "diffmod" : "diffins", true);
            removed.Clear();
            added.Clear();
        }

        // Text runs are wrapped in the marker tag; tags end a run and are written only from the new text.
        private static void Wrap(StringBuilder result, List<string> tokens, string tag, string cssClass, bool keepTags)
        {
            var run = new StringBuilder();
            foreach (string token in tokens)
            {
                if (!IsTag(token)) { run.Append(token); continue; }
                Close(result, run, tag, cssClass);
                if (keepTags) result.Append(token);
            }
            Close(result, run, tag, cssClass);
        }

        private static void Close(StringBuilder result, StringBuilder run, string tag, string cssClass)
        {
            if (run.Length == 0) return;
            result.Append('<').Append(tag).Append(" class='").Append(cssClass).Append("'>").Append(run).Append("</").Append(tag).Append('>');
            run.Clear();
        }

        private static bool IsTag(string token) => token.StartsWith("<") && token.EndsWith(">");
    }
}
