/*
 * Declares the surface through which converters read and write one side of a conversion:
 * properties, tags and meta info of the wrapped IIntermediateObject, each addressed by name, with
 * optional namespace, default value and reference arguments.
 */
using MelteBex.WeltaTro.Contracts;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion;

/// <summary>The source or target side of one conversion (ConversionObjectBase's public members).</summary>
public interface IConversionObject
{
    string DefaultNamespace { get; }
    string DefaultTagNamespace { get; }
    IIntermediateObject Object { get; }
    Identifier Identifier { get; }
    void SetProperty(string propertyName, string value);
    void SetProperty(string propertyName, string customNamespace, string value, string reference = null);
    void SetTag(string tagName, string value, string defaultValue = null);
    void SetTagNs(string tagName, string customNamespace, string value, string defaultValue = null);
    void SetTagAsIs(string tagName, string value, string defaultValue = null);
    void SetMetaInfo(string tagName, string value);
    void RemoveProperty(string propertyName, string customNamespace = null);
    string GetProperty(string propertyName, string defaultValue = null, string customNamespace = null);
    string GetTag(string tagName, string defaultValue = null, string customNamespace = null);
    string GetTagAsIs(string tagName, string defaultValue = null);
    string GetMetaInfo(string tagName);
}
