/*
 * Holds the key, paging, display, search, sort and filter values for one request; the setters are
 * internal, so only this assembly can fill it.
 */
namespace AlraNex.Blazor.Models.Impacted {
    internal class DiffPostCommand {
        public string Key { get; internal set; }
        public int Index { get; internal set; }
        public int Count { get; internal set; }
        public string Display { get; internal set; }
        public string Search { get; internal set; }
        public string Sort { get; internal set; }
        public List<string> Filters { get; internal set; }
    }
}
