/*
 * Holds the data shapes for change reports. A report carries an id, an XML document and raw XML,
 * HTML and PDF content. A report task describes a file and its base path, its counts of changes,
 * visual elements and impacted diagrams, and two impacted-element queries.
 */
using System.Xml.Linq;

namespace AlraNex.Backend.Implementation.Controllers
{
    public class ChangeReportController
    {
        public ChangeReportController()
        {
        }

        public class ChangeReport
        {
            public string Id { get; set; }
            public XDocument ReportDocument { get; set; }
            public string RawXmlData { get; set; }
            public string RawHtmlData { get; set; }
            public byte[] RawPdfData { get; set; }
        }

        public class ChangeReportTask
        {
            public string Id { get; set; }
            public string FileName { get; set; }
            public string BasePath { get; set; }
            public int NumberOfChanges { get; set; }
            public int NumberOfVisualElements { get; set; }
            public int NumberOfImpactedDiagrams { get; set; }
            public DataContracts.Models.ImpactedElementsQuery ElementsQuery { get; set; }
            public DataContracts.Models.ImpactedElementsQuery DiagramsQuery { get; set; }

            public ChangeReportTask()
            {
                // The two queries start from opposite default modes: elements are shown by default
                // and diagrams are hidden by default.
                ElementsQuery = new DataContracts.Models.ImpactedElementsQuery() { Mode = DataContracts.Models.QueryMode.ShowAllByDefault };
                DiagramsQuery = new DataContracts.Models.ImpactedElementsQuery() { Mode = DataContracts.Models.QueryMode.HideAllByDefault };
            }
        }
    }
}
