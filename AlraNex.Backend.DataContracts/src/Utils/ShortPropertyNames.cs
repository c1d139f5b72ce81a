/*
 * Defines a distinct single-character code for each of fifteen named properties. The codes are
 * static readonly chars, not constants, so they cannot serve as switch case labels.
 */
namespace AlraNex.Backend.DataContracts.Utils
{
    public static class ShortPropertyNames
    {
        public static readonly char OnlyVisualModifications = 'V';
        public static readonly char ChangeType = 'C';
        public static readonly char UmlType = 'U';
        public static readonly char Name = 'N';
        public static readonly char Reviewed = 'R';
        public static readonly char Author = 'A';
        public static readonly char Alias = 'L'; // Also UI renderer defined in merge result page!
        public static readonly char Stereotype = 'S';
        public static readonly char Guid = 'G';
        public static readonly char ChangeIn = 'T';
        public static readonly char Variant = 'Y';
        public static readonly char Version = 'E';
        public static readonly char Status = 'Z';
        public static readonly char DiagramType = 'D';
        public static readonly char NotFound = 'X';
    }
}
