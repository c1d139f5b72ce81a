/*
 * Groups filter state: three flags, a search string, a sort key, whether the search settings are
 * open, and the previously executed query. All three flags default to false.
 */
namespace AlraNex.Blazor.Models.Impacted;

public class FilterOptions {

    public FilterFlags Filter { get; set; }
    public string Search { get; set; }

    public string SortBy { get; set; }

    public bool SearchSettingsOpened { get; set; }

    public string PreviouslyExecutedQuery { get; set; }

    public class FilterFlags {
        public bool NonReviewed { get; set; } = false;

        public bool OnlyConflict { get; set; } = false;

        public bool Reviewed { get; set; } = false;
    }
    
}
