/*
 * Connector settings. They combine API, rate limit and flag settings with the document setting, an
 * optional maximum diagram width, an obsolete-items URI and page sizes for reading and writing.
 */
using AlraNex.Connect.Common.Settings;
using AlraNex.Connect.Polarion.Components.Documents;

namespace AlraNex.Connect.Polarion.Components
{
    public interface IPolarionCommonApiSetting : IApiSetting, IRateLimitSettings, IFlagSetting
    {
        DocumentConfiguration DocumentSetting { get; }

        uint? MaxDiagramWidth { get; }

        string ObsoleteItemsServerUri { get; set; }

        int PageSizeOnReading { get; set; }
        int PageSizeOnWriting { get; set; }
    }
}
