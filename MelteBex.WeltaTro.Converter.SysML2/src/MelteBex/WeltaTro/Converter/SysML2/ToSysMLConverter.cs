/*
 * Copies an intermediate object into its SysML form and returns it with related references.
 * Convert hands the object to SimplyCopyData, which looks up the SysML property definitions for
 * the object's type and copies each non-derived property the object holds onto a builder that
 * keeps the same meta info and identifier. For root elements it also copies the library flag and
 * the qualified name. AddTypedReferenceProperty then turns the Source and Target id lists into
 * references and records a missing-reference error for any id that the source repository cannot
 * resolve. All lookups go through the repository passed to the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MelteBex.DataModels.MyUml.MetaData.Definitions;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Converters;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ErrorHandling;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Contracts.ModelReaders;
using MelteBex.WeltaTro.ErrorHandling;
using MelteBex.DataModels.WeltaTro.ModelTyping;
using MelteBex.WeltaTro.Extensions;

namespace MelteBex.WeltaTro.Converter.SysML2
{
    public class ToSysMLConverter : ConverterBase
    {
        public ToSysMLConverter(IModelReader sourceRepository) : base(sourceRepository)
        {
        }

        public override IEnumerable<IIntermediateElement> Convert(IIntermediateObject intermediateObject)
        {
            return SimplyCopyData(intermediateObject);
        }

        private IEnumerable<IIntermediateElement> SimplyCopyData(IIntermediateObject intermediateObject)
        {
            // The result starts with the element's existing out references under the owner key,
            // then gets the converted object and the new source and target references appended in
            // that order.
            var outReferences = new List<IIntermediateElement>(SourceRepository.GetOutReferences(intermediateObject.Identifier, MetaInfo.IsOwnedBy));

            // The SysML type string selects which property definitions apply, so a property not
            // defined for that type is not copied.
            var type = intermediateObject.GetSysMLTypeString();
            var builder = new IntermediateObjectBuilder(intermediateObject.MetaInfo.ToBuilder(), intermediateObject.Identifier);

            var properties = ModelTypeDefinitions.SysML.GetPropertyDefinitions(type);

            // Derived properties are skipped, so only stored values go into the copy.
            foreach (var property in properties.Where(x => !x.Constraints.IsDerived))
            {
                var value = intermediateObject.GetProperty(property.Name, property.Namespace);
                // A null name marks a property the object does not hold; such a property is left
                // off the builder instead of being added with an empty value.
                if (value.Name != null)
                    builder.AddOrUpdateProperty(property.Name, property.Namespace, value.Value);
            }

            // Only elements that the repository lists as roots get the library flag and the
            // qualified name, both read from and written under the MySysML namespace.
            if (SourceRepository.GetRootIdentifiers().Contains(intermediateObject.Identifier))
            {
                builder.AddOrUpdateProperty(ElementPropertyNames.IsLibraryElementKey, nd.MySysML, intermediateObject.GetPropertyValue(ElementPropertyNames.IsLibraryElementKey, nd.MySysML));
                builder.AddOrUpdateProperty(ElementPropertyNames.QualifiedNameKey, nd.MySysML, intermediateObject.GetPropertyValue(ElementPropertyNames.QualifiedNameKey, nd.MySysML));
            }
        
            // The built object is appended after the owner references, so it comes before any
            // source or target reference.
            outReferences.Add(builder.ToIntermediateObject());
        
            AddTypedReferenceProperty(intermediateObject, ElementPropertyNames.SourceKey, outReferences);
            AddTypedReferenceProperty(intermediateObject, ElementPropertyNames.TargetKey, outReferences);
        
            return outReferences;
        }

        private void AddTypedReferenceProperty(IIntermediateObject intermediateObject, string propertyName, List<IIntermediateElement> outReferences)
        {
            // The reader keeps references as ids under "ID"; the facade reads them as "__source"/"__target".
            // If the property is absent, the empty default means no references and no errors.
            IEnumerable<string> projectedReferences = intermediateObject.GetPropertyValue(propertyName, "ID", Enumerable.Empty<string>());
            foreach (var item in projectedReferences)
            {
                // Each id string is converted to an Identifier, and it must resolve in the source
                // repository before a reference is created.
                var identifier = (Identifier) item;
                if (SourceRepository.GetObject(identifier) != null)
                {
                    // The reference name is the property name in lower case with a double
                    // underscore in front, so "Source" becomes "__source".
                    outReferences.Add(new IntermediateReference(intermediateObject.Identifier, identifier, "__" + propertyName.ToLowerInvariant()));
                }
                else
                {
                    // The error is recorded before the debug call, so it is kept even if that call
                    // throws, and the unresolved id produces no reference.
                    AddError(intermediateObject.Identifier, new MissingReferenceErrorInfo(Category.ConsistencyCheck, propertyName, item));
                    DataModels.WeltaTro.MetaData.Identifier elementIdentifier = intermediateObject.Identifier;
                    MetaInfo metaInfo = intermediateObject.MetaInfo;
                    var message = $"SysML v2 reverse converter: {propertyName} {item} not (yet) converted.";
                    MelteBex.WeltaTro.Contracts.Exceptions.DebugElementException.ThrowInDebug(elementIdentifier, metaInfo, message, nd.Convert, nd.SysML);
                }
            }
        }

        /// <summary>
        /// Property names used both for the root-element copy and for the source and target
        /// lookups.
        /// </summary>
        internal class ElementPropertyNames
        {
            public const string QualifiedNameKey = "QualifiedName";
            public const string IsLibraryElementKey = "IsLibraryElement";
            public const string SourceKey = "Source";
            public const string TargetKey = "Target";
        }
    }
}
