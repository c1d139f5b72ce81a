/*
 * Holds the default filter expressions for elements and diagrams; both start as the same four-term
 * expression joined by or.
 */
namespace AlraNex.Settings
{
    public class DefaultFilter
    {
        private string _elements = "#New or #Modified or #Removed or #Conflicted";
        private string _diagrams = "#New or #Modified or #Removed or #Conflicted";

        public string Elements { get => _elements; set => _elements = value; }
        public string Diagrams { get => _diagrams; set => _diagrams = value; }
    }
}
