/*
 * Holds Jama connection settings on top of the shared ApiSetting base. It supplies a default
 * diagram-images folder under roaming application data, adds Jama options with their defaults, and
 * extends the base settings log with these values.
 */
using System;
using System.IO;
using AlraNex.Connect.Common.ApiConnector.Settings;
using AlraNex.Connect.Jama.Components.OpenApi.Contract;

namespace AlraNex.Connect.Jama.WeltaTro.Adapter.Credentials
{
    public class JamaApiSetting : ApiSetting, IJamaApiSetting
    {
        /// <summary>
        /// Default images folder sits under the user's roaming application data, e.g.
        /// AppData\Roaming\MelteBex\AlraNex.Connect.Jama\DiagramImages on Windows.
        /// </summary>
        public JamaApiSetting()
            : base(
     Path.Combine(
        Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
        "MelteBex", "AlraNex.Connect.Jama", "DiagramImages"))
        {
        }

        /// <summary>
        /// Passes all three arguments straight to the base; both flags default to false when
        /// omitted.
        /// </summary>
        public JamaApiSetting(string diagramImagesPath, bool readEaSorting = false, bool is32bitEA = false) : base(diagramImagesPath, readEaSorting, is32bitEA)
        {
        }

        public int SetId { get; set; } = -1;
        public bool UseEnhancedLoading { get; set; } = true;

        public bool ValidateEALinks { get; set; } = false;
        public int ObsoleteItemsId { get; set; } = -1;
        /// <summary>
        /// Enabled only when ObsoleteItemsId is positive, so the default -1 and zero both leave it
        /// off.
        /// </summary>
        public override bool IsObsoleteItemsEnabled { get => ObsoleteItemsId > 0; }

        public int PageSizeRelations { get; set; } = 1000;

        public override void WriteSettingsToLog()
        {
            // The base settings are logged first, so the Jama values follow under their own
            // heading.
            base.WriteSettingsToLog();
            _logger.Info("* Jama Settings *");
            _logger.Info($"{nameof(SetId)}: {SetId}");
            _logger.Info($"{nameof(UseEnhancedLoading)}: {UseEnhancedLoading}");
            _logger.Info($"{nameof(ValidateEALinks)}: {ValidateEALinks}");
            _logger.Info($"{nameof(PageSizeRelations)}: {PageSizeRelations}");
        }
    }

}
