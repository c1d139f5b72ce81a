using AlraNex.Connect.Common.Settings;

namespace AlraNex.Connect.Jama.Components.OpenApi.Contract;

/// <summary>
/// Settings of a Jama connector: the item set that is synchronized, the container of the items
/// deleted in the model and the page size of relation reads.
/// </summary>
public interface IJamaApiSetting : IApiSetting, IRateLimitSettings, IFlagSetting
{
    int SetId { get; }
    int ObsoleteItemsId { get; }
    int PageSizeRelations { get; }
}
