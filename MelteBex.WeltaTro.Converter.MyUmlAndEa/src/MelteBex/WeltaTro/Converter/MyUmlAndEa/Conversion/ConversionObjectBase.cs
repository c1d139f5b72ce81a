/*
 * Shared base for both sides of a conversion: it holds the wrapped object, the options and the two
 * default namespaces, and expands short property and tag calls into full ones. Public SetProperty,
 * SetTag and SetTagNs fill in a default namespace and end in the abstract SetProperty or
 * SetTagAsIs, which each subclass implements. Reads pass through GetPropertyValue and GetTagAsIs,
 * which a subclass may override to read from another store than Object.
 */
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Converters;
using System;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion
{
    public abstract class ConversionObjectBase : IConversionObject
    {
        private string defaultNamespace;
        private string defaultTagNamespace;
        private IIntermediateObject @object;
        private readonly ConversionOptions options;

        public string DefaultNamespace { get => defaultNamespace; internal set => defaultNamespace = value; }
        public string DefaultTagNamespace { get => defaultTagNamespace; internal set => defaultTagNamespace = value; }
        public virtual IIntermediateObject Object { get => @object; internal set => @object = value; }
        /// <summary>
        /// Read through Object on every call, so it follows whatever a subclass returns from
        /// Object.
        /// </summary>
        public virtual Identifier Identifier => this.Object.Identifier;
        internal ConversionOptions Options => options;

        public ConversionObjectBase(ConversionOptions options)
        {
            this.options = options;
        }

        public void SetProperty(string propertyName, string value)
        {
            SetProperty(propertyName, DefaultNamespace, value);
        }
        public void SetTag(string tagName, string value, string defaultValue = null)
        {
            SetTagNs(tagName, DefaultTagNamespace, value, defaultValue);
        }
        public void SetTagNs(string tagName, string customNamespace, string value, string defaultValue = null)
        {
            // The tag key is the name followed directly by the namespace with no separator, so
            // name "Name" with namespace "@ns" gives the key "Name@ns".
            SetTagAsIs($"{tagName}{customNamespace}", value, defaultValue);
        }

        public string GetProperty(string propertyName, string defaultValue = null, string customNamespace = null)
        {
            // A null namespace means the default one, and a property with no value returns
            // defaultValue.
            var result = this.GetPropertyValue(propertyName, customNamespace ?? DefaultNamespace);
            return result ?? defaultValue;
        }
        public string GetTag(string tagName, string defaultValue = null, string customNamespace = null)
        {
            // Builds the same concatenated key as SetTagNs, so a tag written with SetTag is found
            // again by GetTag with the same namespace argument.
            return GetTagAsIs($"{tagName}{customNamespace ?? DefaultTagNamespace}", defaultValue);
        }
        public virtual string GetMetaInfo(string tagName)
        {
            return this.Object.MetaInfo.GetInfoTag(tagName);
        }
        public virtual string GetTagAsIs(string tagName, string defaultValue = null)
        {
            return this.Object.GetTagValue(tagName, defaultValue);
        }

        public abstract void SetMetaInfo(string tagName, string value);
        public abstract void SetTagAsIs(string tagName, string value, string defaultValue = null);
        public abstract void SetProperty(string propertyName, string customNamespace, string value, string reference = null);
        public abstract void RemoveProperty(string propertyName, string customNamespace = null);
        internal virtual string GetPropertyValue(string propertyName, string customNamespace) { return this.Object.GetProperty(propertyName, customNamespace).Value; }
    }
}
