using System;
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.EaDb.Exceptions;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using Microsoft.Extensions.Logging;
using MetaInfoBuilder = MelteBex.WeltaTro.Contracts.MetaInfoBuilder;

namespace MelteBex.WeltaTro.Adapter.ReadEaDB;

/// <summary>
/// Static class used to extend the MetaInfo class and it's builder with EA specific extensions. 
/// </summary>
public static class MetaInfoExtension
{
    private static readonly ILogger Logger = LogManager.CreateLogger<MetaInfoBuilder>();
    
    /// <summary>
    /// The converter is built once and reused for every call.
    /// </summary>
    private static Func<AllEaTypes, string?> EnumToString = EnumMethodBuilder.GetFastToString<AllEaTypes>();

    /// <summary>
    /// Sets the SysML EA type information tag in the MetaInfoBuilder.
    /// </summary>
    /// <param name="metaInfo">The MetaInfoBuilder instance.</param>
    /// <param name="objectType">The SysML EA type</param>
    public static void SetSysMLEaType(this MetaInfoBuilder metaInfo, string objectType)
    {
        // Spaces become underscores, e.g. "Block Property" is stored as "Block_Property".
        metaInfo.AddOrUpdateInfoTag(WeltaTroInfoTags.SysMLEaType, objectType.Replace(" ", "_"));
    }

    /// <summary>
    /// Calculates the SysML EA type based on the provided parameters.
    /// </summary>
    /// <param name="metaInfo">The metaInfoBuilder instance.</param>
    /// <returns>The calculated SysML EA type.</returns>
    public static AllEaTypes CalculateEaType(this MetaInfoBuilder metaInfo)
    {
        // Missing tags become empty strings so the type provider never receives null.
        var xmlType = metaInfo.GetInfoTag(WeltaTroInfoTags.SysMLType) ?? string.Empty;
        var xmlStereotype = metaInfo.GetInfoTag(WeltaTroInfoTags.SysMLStereotype) ?? string.Empty;
        var umStereotype = metaInfo.GetInfoTag(WeltaTroInfoTags.Stereotype) ?? string.Empty;
        var isAbstract = metaInfo.GetInfoTag(WeltaTroInfoTags.IsAbstract) ?? string.Empty;
        var isPopulated = metaInfo.GetInfoTag(WeltaTroInfoTags.IsPopulated) ?? string.Empty;
        var isLeaf = metaInfo.GetInfoTag(WeltaTroInfoTags.IsLeaf) ?? string.Empty;
        var isSpecification = metaInfo.GetInfoTag(WeltaTroInfoTags.IsSpecification) ?? string.Empty;
        
        AllEaTypes eaType;
        // A TypeProviderException is logged and mapped to Undefined instead of being passed up;
        // other exceptions still propagate.
        try
        {
            eaType = TypeProvider.CalculateEaType(
                xmlType,
                xmlStereotype,
                umStereotype,
                isAbstract,
                isPopulated,
                isLeaf,
                isSpecification);
        }
        catch (TypeProviderException ex)
        {
            Logger.LogError(ex, "Error during EaType calculation.");
            eaType = AllEaTypes.Undefined;
        }

        // The tag is always written, including Undefined after a failed calculation, so later
        // steps see a type either way.
        metaInfo.AddOrUpdateInfoTag(WeltaTroInfoTags.SysMLEaType, EnumToString(eaType));
        return eaType;
    }
}
