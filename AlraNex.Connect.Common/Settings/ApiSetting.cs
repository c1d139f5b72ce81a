// Shared connector library AlraNex.Connect.Common (missing from the code, written from its callers):
// connector settings shared by the Polarion and Jama connectors.
using NLog;
using AlraNex.Connect.Common.Settings;

namespace AlraNex.Connect.Common.Settings
{
    /// <summary>
    /// Options read from the EA side: the model's own sorting, a 32-bit EA, and marking changed
    /// connectors as suspect.
    /// </summary>
    public interface IFlagSetting
    {
        bool ReadEaSorting { get; }
        bool Is32bitEA { get; }
        bool UseSuspectedFlagOnConnectors { get; }
    }

    /// <summary>
    /// What every connector needs: the server id of the synchronized root, the EA model and the
    /// diagram image folder, and how many tasks may run at once.
    /// </summary>
    public enum SortOrderNonEAItems
    {
        Append,
        Start
    }

    public interface IApiSetting
    {
        string ExternalId { get; }
        string EaConnectionString { get; }
        string DiagramImagesPath { get; }
        string DiagramFileExtension { get; }
        int MaxConcurrentTasks { get; }
        bool IsObsoleteItemsEnabled { get; }
        /// <summary>Name of the server item that holds the items deleted in EA.</summary>
        string ObsoleteItemsName { get; }
        AlraNex.Connect.Common.ApiConnector.Sorting.SortOptions SortOptions { get; }
        /// <summary>Where server items that do not come from EA go among their sorted siblings.</summary>
        SortOrderNonEAItems SortOrderOfNonEaItems { get; }
        void WriteSettingsToLog();
    }
}

namespace AlraNex.Connect.Common.ApiConnector.Settings
{
    public abstract class ApiSetting : IApiSetting, IFlagSetting, IRateLimitSettings
    {
        protected static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        protected ApiSetting(string diagramImagesPath, bool readEaSorting = false, bool is32bitEA = false)
        {
            DiagramImagesPath = diagramImagesPath;
            ReadEaSorting = readEaSorting;
            Is32bitEA = is32bitEA;
        }

        public string ExternalId { get; set; } = string.Empty;
        public string EaConnectionString { get; set; } = string.Empty;
        public string DiagramImagesPath { get; set; }
        public string DiagramFileExtension { get; set; } = "png";
        public int MaxConcurrentTasks { get; set; } = Environment.ProcessorCount;
        public int RateLimitPerSecond { get; set; }
        public int RateLimitPerMinute { get; set; }
        public bool ReadEaSorting { get; set; }
        public bool Is32bitEA { get; set; }
        public bool UseSuspectedFlagOnConnectors { get; set; }
        public virtual bool IsObsoleteItemsEnabled => false;
        public string ObsoleteItemsName { get; set; } = string.Empty;
        public AlraNex.Connect.Common.ApiConnector.Sorting.SortOptions SortOptions { get; set; } = new();
        public SortOrderNonEAItems SortOrderOfNonEaItems { get; set; }

        /// <summary>
        /// A copy of these settings (the same values, nested objects shared) as the derived type.
        /// </summary>
        public T Clone<T>() where T : ApiSetting => (T)MemberwiseClone();

        public virtual void WriteSettingsToLog()
        {
            _logger.Info("* Connector Settings *");
            _logger.Info($"{nameof(ExternalId)}: {ExternalId}");
            _logger.Info($"{nameof(DiagramImagesPath)}: {DiagramImagesPath}");
            _logger.Info($"{nameof(ReadEaSorting)}: {ReadEaSorting}");
            _logger.Info($"{nameof(Is32bitEA)}: {Is32bitEA}");
            _logger.Info($"{nameof(RateLimitPerSecond)}: {RateLimitPerSecond}");
            _logger.Info($"{nameof(RateLimitPerMinute)}: {RateLimitPerMinute}");
            _logger.Info($"{nameof(UseSuspectedFlagOnConnectors)}: {UseSuspectedFlagOnConnectors}");
        }
    }
}
