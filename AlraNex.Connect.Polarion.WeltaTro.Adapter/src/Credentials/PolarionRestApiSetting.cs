/*
 * Holds the Polarion REST export settings on top of the shared API settings: page sizes for
 * reading and writing, an obsolete-items server URI, a document configuration, a maximum diagram
 * width and a branching switch. Each value has a default and can be replaced through its property.
 * WriteSettingsToLog adds these values to the log after the base class writes its own entries.
 */
using AlraNex.Connect.Common.ApiConnector.Settings;
using AlraNex.Connect.Common.Settings;
using AlraNex.Connect.Polarion.Components;
using AlraNex.Connect.Polarion.Components.Documents;
using AlraNex.Connect.Polarion.Components.RestApi.Contract;

namespace AlraNex.Connect.Polarion.WeltaTro.Adapter.Credentials
{
    public class PolarionRestApiSetting : ApiSetting, IPolarionRestApiSetting
    {
        public const int DEFAULT_PAGESIZE_READING = 100;
        public const int DEFAULT_PAGESIZE_WRITING = 256;

        private bool _enableBranching;
        /// <summary>
        /// Reads default to 100 items per page and writes to 256, taken from the constants above,
        /// until a caller sets another value.
        /// </summary>
        private int _pageSizeOnReading = DEFAULT_PAGESIZE_READING;
        private int _pageSizeOnWriting = DEFAULT_PAGESIZE_WRITING;
        /// <summary>
        /// Starts empty, so obsolete-item handling stays off until a URI is set.
        /// </summary>
        private string _obsoleteItemsServerUri = string.Empty;
        private DocumentConfiguration _documentSetting = new DocumentConfiguration();
        /// <summary>
        /// Nullable, with a default of 750.
        /// </summary>
        private uint? _maxDiagramWidth = 750;

        /// <summary>
        /// Diagram images go under the roaming application-data folder, in
        /// MelteBex\AlraNex.Connect.Polarion\DiagramImages. Sorting from the model is not read,
        /// and the 32-bit option is off.
        /// </summary>
        public PolarionRestApiSetting()
            : base(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "MelteBex", "AlraNex.Connect.Polarion", "DiagramImages"), readEaSorting: false, is32bitEA: false)
        {
        }

        /// <summary>
        /// Takes the diagram image folder from the caller; the sorting and 32-bit flags default to
        /// false, as in the parameterless constructor.
        /// </summary>
        public PolarionRestApiSetting(string diagramImagesPath, bool readEaSorting = false, bool is32bitEA = false)
            : base(diagramImagesPath, readEaSorting, is32bitEA)
        {
        }

        public int PageSizeOnReading
        {
            get => _pageSizeOnReading;
            set => _pageSizeOnReading = value;
        }

        public int PageSizeOnWriting
        {
            get => _pageSizeOnWriting;
            set => _pageSizeOnWriting = value;
        }

        public string ObsoleteItemsServerUri
        {
            get => _obsoleteItemsServerUri;
            set => _obsoleteItemsServerUri = value;
        }

        /// <summary>
        /// Derived from the URI: null or "" gives false, and any non-empty value gives true, so
        /// setting ObsoleteItemsServerUri is the only way to switch this on.
        /// </summary>
        public override bool IsObsoleteItemsEnabled => !string.IsNullOrEmpty(ObsoleteItemsServerUri);


        public DocumentConfiguration DocumentSetting
        {
            get => _documentSetting;
            set => _documentSetting = value;
        }

        public uint? MaxDiagramWidth
        {
            get => _maxDiagramWidth;
            set => _maxDiagramWidth = value;
        }

        /// <summary>
        /// Enable exporting to a branch by setting this to true.
        /// </summary>
        public bool EnableBranching
        {
            get => _enableBranching;
            set => _enableBranching = value;
        }

        /// <summary>
        /// Base entries come first, then a header line, then one line per value; MaxConcurrentTasks
        /// and DiagramFileExtension are read from the base class.
        /// </summary>
        public override void WriteSettingsToLog()
        {
            base.WriteSettingsToLog();
            _logger.Info("* Polarion Rest Settings *");
            _logger.Info($"{nameof(PageSizeOnReading)}: {PageSizeOnReading}");
            _logger.Info($"{nameof(MaxConcurrentTasks)}: {MaxConcurrentTasks}");
            _logger.Info($"{nameof(MaxDiagramWidth)}: {MaxDiagramWidth}");
            _logger.Info($"DiagramFileExtension: {DiagramFileExtension}");
            _logger.Info($"{nameof(EnableBranching)}: {EnableBranching}");
            _logger.Info($"ObsoleteItemsServerUri: {ObsoleteItemsServerUri}");
        }
    }
}
