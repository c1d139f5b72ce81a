/*
 * Wraps the source object of a conversion as a read-only view. Reads go through the inherited base
 * getters on the wrapped object, with the options' tag namespace and original-side namespace as
 * defaults. Every setter and RemoveProperty throws NotSupportedException.
 */
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Converters;
using System;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion;

public class ConversionIntermediateObject : ConversionObjectBase
{
    public ConversionIntermediateObject(IIntermediateObject original, ConversionOptions options) : base(options)
    {
        this.Object = original;
        this.DefaultTagNamespace = options.DefaultTagNamespace;
        this.DefaultNamespace = options.DefaultOriginalNamespace;
    }

    /// <summary>
    /// Throwing here keeps the source side unchanged, so any write must go through the builder
    /// side.
    /// </summary>
    public override void SetMetaInfo(string tagName, string value)
    {
        throw new NotSupportedException();
    }

    public override void SetProperty(string propertyName, string customNamespace, string value, string reference = null)
    {
        throw new NotSupportedException();
    }

    public override void SetTagAsIs(string tagName, string value, string defaultValue = null)
    {
        throw new NotSupportedException();
    }

    public override void RemoveProperty(string propertyName, string customNamespace = null)
    {
        throw new NotSupportedException();
    }
}
