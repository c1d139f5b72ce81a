namespace MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion;

using System;

using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Converters;
#pragma warning disable CS0649
/// <summary>
/// Per-element working data for writing a UML element to the database, seeded from the source
/// object's connector and association-end tags.
/// </summary>
public class ToEaDBConversionData : ConversionDataBase<AllUmlTypes>
{
    public string ConnectorType { get; set; }
    public string SubType { get; set; }
    public bool ProcessMetaInfo { get; set; }
    public bool SkipPdata2 { get; set; }
    public bool SkipPdata4 { get; set; }
    public bool SkipXRefCustomProperties { get; set; }

    public ToEaDBConversionData(IIntermediateObject originalObject, ConversionOptions options) : base(originalObject, options)
    {
        var connectorType = originalObject.MetaInfo.GetInfoTag("UML_ConnectorType");
        // Missing or empty tags become an empty string, so ConnectorType and SubType are never
        // null after construction.
        if (string.IsNullOrEmpty(connectorType))
        {
            connectorType = "";
        }
        ConnectorType = connectorType;

        var associationEndKind = originalObject.MetaInfo.GetInfoTag("UML_AssociationEnd_Kind");
        if (string.IsNullOrEmpty(associationEndKind))
        {
            associationEndKind = "";
        }
        SubType = associationEndKind;
    }
#if OTHER_VERSION // left out (README): Context is a PropertyStore and StringExtensions2 names through the hidden StringTable; only the left-out UmlToEaDbConverter calls it

    /// <summary>
    /// Empty or null values are dropped rather than stored; the key is the camel-cased form of the
    /// name.
    /// </summary>
    internal void SetPdataEntry(string name, string value)
    {
        if (string.IsNullOrEmpty(value))
        {
            return;
        }

        Context[StringExtensions2.ToCamelCaseName(name)] = value;
    }
#endif
}
#pragma warning restore CS0649
