/*
 * Describes one property section with an id, a name and three flags; a blank or whitespace name
 * hides its header.
 */
namespace AlraNex.Blazor.Models.PropertyViewer {
    public class Section {
        public string Id { get; set; }
        public string Name { get; set; }

        public bool IsSectionHeaderHidden { get => string.IsNullOrWhiteSpace(Name); }

        public bool HasChangedProperties { get; set; }

        public bool HasSetProperties { get; set; }

        public bool HasConflictedProperties { get; set; }
    }
}
