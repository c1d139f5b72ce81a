/*
 * Holds Polarion user-level options: page sizes for reading and writing, maximum diagram width and
 * the item URL template. TransferSettings copies these together with the base settings.
 */
using AlraNex.Connect.Common.Addin.Settings;
using Newtonsoft.Json;

namespace AlraNex.Connect.Polarion.Addin.Settings;

public class PolarionUserSettings : UserSettings<PolarionServerSetting>
{
	/// <summary>
	/// PolarionSettingsService also falls back to this value when a loaded template is empty.
	/// </summary>
	public const string ALM_URL_TEMPLATE = "##SERVER##/#/project/##PROJECT##/workitem?id=##WORKITEM##";

	public int PageSize { get; set; } = 100;

	public int PageSizeOnWriting { get; set; } = 256;

	public uint MaxDiagramWidth { get; set; } = 750;

	public string ALMItemUrlTemplate { get; set; } = ALM_URL_TEMPLATE;

	public override void TransferSettings(UserSettings<PolarionServerSetting>? settingsToCopy)
	{
		base.TransferSettings(settingsToCopy);
		// Only a PolarionUserSettings source copies these fields. A null or base-typed source
		// leaves them as they were after the base transfer.
		if (settingsToCopy is PolarionUserSettings polarionSettings)
		{
			PageSize = polarionSettings.PageSize;
			PageSizeOnWriting = polarionSettings.PageSizeOnWriting;
			MaxDiagramWidth = polarionSettings.MaxDiagramWidth;
			ALMItemUrlTemplate = polarionSettings.ALMItemUrlTemplate;
		}
	}
}
