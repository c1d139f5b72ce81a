/*
 * Holds the adapter's fixed strings as compile-time constants, so each use is copied into the
 * calling code when that code is built. A few are aliases of other constants (the adapter name,
 * MetaInfoTag.CalculatedEaType, Consts.IN_OUT_REF_NAME) and take their value from them.
 */
namespace MelteBex.WeltaTro.Adapter.ReadEaDB;

/// <summary>
/// Texts and names of the EA database reader (its resource table is not part of the code here): log
/// messages, the root package query, and the t_xref / t_xrefsystem columns and values the xref readers use.
/// </summary>
internal static class Resources
{
    /// <summary>
    /// Composite format with four placeholders, {0} to {3}; string.Format with fewer than four
    /// arguments throws a FormatException.
    /// </summary>
    internal const string WeltaTro_Adapter_ReadEaDB_269 = "Object {0} reported error {1} (object query: {2}, stereotype query: {3})";
    /// <summary>
    /// Two placeholders: the start ({0}) and the end ({1}) of the dropped reference.
    /// </summary>
    internal const string WeltaTro_Adapter_ReadEaDB_270 = "Reference from {0} to {1} has an empty end and is dropped";
    /// <summary>Root packages: t_package rows without a parent (a constant statement, no input).</summary>
    internal const string WeltaTro_Adapter_ReadEaDB_420 = "SELECT ea_guid FROM t_package WHERE Parent_ID = 0";
    /// <summary>
    /// Name of the single column that the root-package query above selects.
    /// </summary>
    internal const string WeltaTro_Adapter_ReadEaDB_271 = "ea_guid";
    internal const string WeltaTro_Adapter_ReadEaDB_421 = "EA Database";
    internal const string WeltaTro_Adapter_ReadEaDB_442 = "<empty>";
    /// <summary>
    /// Same text as WeltaTro_Adapter_ReadEaDB_421, so the two always change together.
    /// </summary>
    internal const string EA_DB_File_Adpater = WeltaTro_Adapter_ReadEaDB_421;
    internal const string CacheIsNull = "The table cache was not filled: read all table entries first.";
    /// <summary>
    /// Two placeholders: the xref ({0}) and a detail ({1}).
    /// </summary>
    internal const string CouldNotResolveLocalId = "Could not resolve the local id of xref {0}: {1}";
    internal const string XrefObjectTypeConnector = "connector property", XrefNameAttribute = "attribute property";
    internal const string XrefNameConnector = "CustomProperties", XrefNameExtendedConnector1 = "MOFProps", XrefNameExtendedConnector2 = "Stereotypes";
    internal const string XrefNameExtendedConnector3 = "Properties", XrefSystemNameOwnsroleinassociation = "OwnsRoleInAssociation";
    internal const string XrefNameOperation = "operation property", XrefNameParameter = "parameter property", XrefNameTaggedValue = "taggedvalue";
    internal const string XrefSystemAttributeType = "Client", XrefSystemKindType = "Supplier";
    /// <summary>
    /// MetaKeyApiToFill here and EaEclipseAdapterToolkitMetaKeyApiToFill below are the same tag
    /// key, MetaInfoTag.CalculatedEaType.
    /// </summary>
    internal const string MetaKeyApiToFill = MetaInfoTag.CalculatedEaType, MetaValueXRef = "Xref";
    internal const string XrefColumn1 = "Visibility", XrefColumn2 = "Namespace", XrefColumn3 = "Requirement", XrefColumn4 = "Constraint";
    internal const string XrefColumn5 = "Behavior", XrefColumn6 = "Partition", XrefColumn7 = "Description", XrefColumn8 = "Supplier";
    /// <summary>
    /// XrefSystemColumn3 to 9 repeat XrefColumn1 to 7 by value, and XrefSystemColumn11 repeats
    /// XrefColumn8. Name, Type, Client and ToolID appear only in this list.
    /// </summary>
    internal const string XrefSystemColumn1 = "Name", XrefSystemColumn2 = "Type", XrefSystemColumn3 = "Visibility", XrefSystemColumn4 = "Namespace";
    internal const string XrefSystemColumn5 = "Requirement", XrefSystemColumn6 = "Constraint", XrefSystemColumn7 = "Behavior", XrefSystemColumn8 = "Partition";
    internal const string XrefSystemColumn9 = "Description", XrefSystemColumn10 = "Client", XrefSystemColumn11 = "Supplier", XrefSystemColumn12 = "ToolID";
    /// <summary>
    /// The prefix "{" and the postfix "}" below are the braces of the "B" guid form that
    /// EaGuidExtensions.NormalizeGuid produces.
    /// </summary>
    internal const string EaEclipseAdapterToolkitMetaKeyApiToFill = MetaInfoTag.CalculatedEaType, EaEclipseAdapterToolkitXrefPrefix = "{";
    internal const string EaEclipseAdapterToolkitXmlGuidPostfix = "}", EaEclipseAdapterToolkitRefTypeXRefProperties = Consts.IN_OUT_REF_NAME;
}
