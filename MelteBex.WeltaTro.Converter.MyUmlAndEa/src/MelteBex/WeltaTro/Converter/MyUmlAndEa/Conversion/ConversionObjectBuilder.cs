/*
 * Builds the converted object. Writes go to an IntermediateObjectBuilder after filtering by the
 * conversion options. Reads come back from that builder rather than from a finished object. Object
 * calls ToIntermediateObject on every access, while Identifier and the tag and property lookups
 * read the builder directly, so they see every change made so far.
 */
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MySysML2;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Converters;
using MelteBex.WeltaTro.Extensions;
using System;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion;

public class ConversionObjectBuilder : ConversionObjectBase
{
    private readonly IntermediateObjectBuilder objectBuilder;

    public override IIntermediateObject Object => ObjectBuilder.ToIntermediateObject();

    public override DataModels.WeltaTro.MetaData.Identifier Identifier => ObjectBuilder.Identifier;

    public IntermediateObjectBuilder ObjectBuilder => objectBuilder;

    public ConversionObjectBuilder(DataModels.WeltaTro.MetaData.Identifier identifier, MetaInfoBuilder metaInfo, ConversionOptions options)
        : this(new IntermediateObjectBuilder(metaInfo, identifier), options)
    {
    }
    public ConversionObjectBuilder(IntermediateObjectBuilder builder, ConversionOptions options) : base(options)
    {
        this.objectBuilder = builder;
        this.DefaultTagNamespace = options.DefaultTagNamespace;
        // The new-side namespace is the default here, while the source wrapper defaults to the
        // original-side namespace.
        this.DefaultNamespace = options.DefaultNewNamespace;
    }

    public override void SetProperty(string propertyName, string customNamespace, string value, string reference = null)
    {
        // Values the options reject are skipped without notice, so any earlier value of the
        // property stays in place.
        if (this.Options.CanSetValue(value))
        {
            ObjectBuilder.AddOrUpdateProperty(propertyName, customNamespace, this.Options.ValueOrDefault(value), reference);
        }
    }
    public override void SetTagAsIs(string tagName, string value, string defaultValue = null)
    {
        // When defaults are not stored, a tag equal to its non-null default is not written. For
        // example, value "false" with default "false" is skipped, but "true" is written.
        if (this.Options.StoreTagDefaults == false && defaultValue != null && defaultValue == value) { return; }
        if (this.Options.CanSetValue(value))
        {
            ObjectBuilder.AddOrUpdateTag(tagName, this.Options.ValueOrDefault(value));
        }
    }

    public override void SetMetaInfo(string tagName, string value)
    {
        ObjectBuilder.MetaInfo.AddOrUpdateInfoTag(tagName, value);
    }
    internal override string GetPropertyValue(string propertyName, string customNamespace = null) { return ObjectBuilder.GetProperty(propertyName, customNamespace).Value; }

    public override string GetTagAsIs(string tagName, string defaultValue = null)
    {
        return ObjectBuilder.GetTagValue(tagName, defaultValue);
    }
    public override void RemoveProperty(string propertyName, string customNamespace = null)
    {
        // A null namespace falls back to the new-side default.
        ObjectBuilder.RemoveProperty(propertyName, customNamespace ?? DefaultNamespace);
    }
    public void AddTag(IIntermediateTag newTag)
    {
        ObjectBuilder.AddTag(newTag);
    }
    public void SetUmlType(AllUmlTypes type)
    {
        ObjectBuilder.MetaInfo.SetUmlType(type);
    }
    public void SetSysMLType(AllSysMLTypes type)
    {
        ObjectBuilder.MetaInfo.SetSysMLType(type);
    }
}
