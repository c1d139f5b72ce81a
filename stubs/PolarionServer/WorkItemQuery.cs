// Stand-in for a Polarion ALM server (not available here): the work item queries the 009 client
// sends as ?query=: Lucene terms field:value / field:"value" (a trailing * matches a prefix)
// joined by AND, OR, NOT and parentheses (adjacent terms mean AND), and the client's two
// SQL:(...) forms that select the items of one document (module).
using System.Text.RegularExpressions;

namespace PolarionServer;

internal static partial class WorkItemQuery
{
    /// <summary>A filter for the work items of one project; null or empty query matches all.</summary>
    public static Func<WorkItemRec, bool> Parse(string? query)
    {
        if (string.IsNullOrWhiteSpace(query))
            return _ => true;
        if (query.StartsWith("SQL:", StringComparison.OrdinalIgnoreCase))
            return ParseSql(query);
        var parser = new Parser(Tokenize(query));
        var filter = parser.ParseOr();
        if (parser.HasMore)
            throw new FormatException($"Unexpected token in query: {query}");
        return filter;
    }

    private static Func<WorkItemRec, bool> ParseSql(string query)
    {
        static string Value(Match m) => m.Success ? m.Groups[1].Value.Replace("''", "'") : string.Empty;
        string project = Value(SqlProject().Match(query));
        string folder = Value(SqlFolder().Match(query));
        string module = Value(SqlModule().Match(query));
        // Only the project id, module folder and module id are read from the SQL, and one that is
        // not found becomes an empty string. Polarion runs the whole SQL statement against its
        // database.
        return item => item.Project == project && item.Module == $"{folder}/{module}";
    }

    [GeneratedRegex(@"(?:project|proj)\.C_ID = '((?:[^']|'')*)'")]
    private static partial Regex SqlProject();
    [GeneratedRegex(@"(?:module|mod)\.C_MODULEFOLDER = '((?:[^']|'')*)'")]
    private static partial Regex SqlFolder();
    [GeneratedRegex(@"(?:module|mod)\.C_ID = '((?:[^']|'')*)'")]
    private static partial Regex SqlModule();

    private static List<string> Tokenize(string query)
    {
        var tokens = new List<string>();
        int i = 0;
        while (i < query.Length)
        {
            char c = query[i];
            if (char.IsWhiteSpace(c)) { i++; continue; }
            if (c is '(' or ')') { tokens.Add(c.ToString()); i++; continue; }
            int start = i;
            while (i < query.Length && !char.IsWhiteSpace(query[i]) && query[i] is not '(' and not ')')
            {
                if (query[i] == '"')
                {
                    int end = query.IndexOf('"', i + 1);
                    i = end < 0 ? query.Length : end + 1;
                }
                else i++;
            }
            tokens.Add(query[start..i]);
        }
        return tokens;
    }

    private static bool Matches(WorkItemRec item, string field, string value)
    {
        IEnumerable<string?> candidates = field switch
        {
            "id" => [item.Id, item.Key],
            "project.id" => [item.Project],
            "document.id" => item.Module == null ? [] : [item.Module, item.Module.StartsWith("_default/") ? item.Module["_default/".Length..] : null],
            _ => [item.Attributes[field]?.ToString()],
        };
        // Only a trailing * acts as a wildcard here. Lucene's ?, inner *, ranges, fuzzy and boost
        // syntax are not supported. A value is compared whole and case-insensitively with the
        // field's text, whereas Lucene matches analyzed words of text fields and treats a quoted
        // value as a phrase.
        bool prefix = value.EndsWith('*');
        string wanted = prefix ? value[..^1] : value;
        return candidates.Any(c => c != null && (prefix ? c.StartsWith(wanted, StringComparison.OrdinalIgnoreCase) : string.Equals(c, wanted, StringComparison.OrdinalIgnoreCase)));
    }

    private sealed class Parser(List<string> tokens)
    {
        private int _pos;
        public bool HasMore => _pos < tokens.Count;
        private string? Peek => _pos < tokens.Count ? tokens[_pos] : null;

        public Func<WorkItemRec, bool> ParseOr()
        {
            var left = ParseAnd();
            while (Peek == "OR")
            {
                _pos++;
                var l = left; var r = ParseAnd();
                left = item => l(item) || r(item);
            }
            return left;
        }

        private Func<WorkItemRec, bool> ParseAnd()
        {
            var left = ParseNot();
            while (Peek != null && Peek != "OR" && Peek != ")")
            {
                if (Peek == "AND") _pos++;
                var l = left; var r = ParseNot();
                left = item => l(item) && r(item);
            }
            return left;
        }

        private Func<WorkItemRec, bool> ParseNot()
        {
            if (Peek == "NOT")
            {
                _pos++;
                var inner = ParseNot();
                return item => !inner(item);
            }
            if (Peek == "(")
            {
                _pos++;
                var inner = ParseOr();
                if (Peek != ")") throw new FormatException("Missing ')' in query.");
                _pos++;
                return inner;
            }
            string term = Peek ?? throw new FormatException("Unexpected end of query.");
            _pos++;
            int colon = term.IndexOf(':');
            if (colon <= 0) throw new FormatException($"Query term without field: {term}");
            string field = term[..colon];
            string value = term[(colon + 1)..].Trim('"');
            return item => Matches(item, field, value);
        }
    }
}
