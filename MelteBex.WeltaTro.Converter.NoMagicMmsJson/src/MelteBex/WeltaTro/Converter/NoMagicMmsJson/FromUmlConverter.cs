/*
 * Converts one object from the source repository into MMS JSON output elements. Objects tagged as
 * connector end, surrogate or virtual give nothing. For any other object, its outgoing "Error"
 * references and the object go to a ModelPropertyValidator, which returns a builder. Each
 * interface that MyUmlDefinition lists for the object's UML type then has its value properties
 * copied into that same builder under mapped MMS names. The result is the error references
 * followed by the built object. The validator is built from the same repository in the
 * constructor, so both read the same source.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.MyUml;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ModelReaders;
using MelteBex.WeltaTro.Converters;
using MelteBex.WeltaTro.Extensions;
using MelteBex.WeltaTro.Converter.NoMagicMmsJson.Extensions;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Definitions;
using MelteBex.WeltaTro.Contracts.Exceptions;
using NLog;

namespace MelteBex.WeltaTro.Converter.NoMagicMmsJson
{
    public partial class FromUmlConverter : ConverterBase
    {
        static FromUmlConverter()
        {
            // This AllUmlTypes has no diagram, namespace or tag types, so those entries have no counterpart.
            _pathIgnoreTheseTypes = [];
             // Apart from these three lists, the class's type lists are filled once here, before
             // any instance exists.
             _metaStereotypeClassTypes = [AllUmlTypes.Extension, AllUmlTypes.Generalization, AllUmlTypes.Association, AllUmlTypes.Dependency, AllUmlTypes.Element, AllUmlTypes.Property];
             _metaPropertyClassTypes = [AllUmlTypes.Property, AllUmlTypes.Operation, AllUmlTypes.Parameter, AllUmlTypes.Constraint];
        }

        private static readonly Logger log = NLog.LogManager.GetCurrentClassLogger();
        private readonly ModelPropertyValidator _isolatedConditionalElementConverter;

        private static List<AllUmlTypes> _pathIgnoreTheseTypes;
        private static List<AllUmlTypes> _metaStereotypeClassTypes;
        private static List<AllUmlTypes> _metaPropertyClassTypes;
        internal class ConverterKeys
        {
            public const string CreatedByMmsConversionTag = "CreatedByMmsConversion";
            public const string IsConnectorEndTag = "IsConnectorEnd";
            public const string IsSurrogateTag = "IsSurrogate";
            public const string IsVirtualTag = "IsVirtual";
            public const string TrueValue = "true";
            public const string UmlTypeTag = "UmlType";
        }

        /// <summary>
        /// The validator gets the same repository as SourceRepository, so conversion and the later
        /// property reads see one source.
        /// </summary>
        public FromUmlConverter(IModelReader sourceRepository) : base()
        {
            this.SourceRepository = sourceRepository;
            _isolatedConditionalElementConverter = new ModelPropertyValidator(sourceRepository);
        }

        /// <summary>
        /// An identifier the repository cannot resolve gives an empty sequence rather than an
        /// error.
        /// </summary>
        public override IEnumerable<IIntermediateElement> GetElements(Identifier identifier)
        {
            IIntermediateObject element = SourceRepository.GetObject(identifier);
            if (element == null)
            {
                return Enumerable.Empty<IIntermediateElement>();
            }
            return ConvertObjectToMmsJson(element);
        }

        private IEnumerable<IIntermediateElement> ConvertObjectToMmsJson(IIntermediateObject intermediateObject)
        {
            // Each skip tag must equal the exact string "true". A missing tag or any other value
            // lets the object through to conversion.
            if (intermediateObject.MetaInfo.GetInfoTag(ConverterKeys.IsConnectorEndTag) == ConverterKeys.TrueValue)
            {
                return Enumerable.Empty< IIntermediateElement>();
            }
            if (intermediateObject.MetaInfo.GetInfoTag(ConverterKeys.IsSurrogateTag) == ConverterKeys.TrueValue)
            {
                return Enumerable.Empty<IIntermediateElement>();
            }
            if (intermediateObject.MetaInfo.GetInfoTag(ConverterKeys.IsVirtualTag) == ConverterKeys.TrueValue)
            {
                return Enumerable.Empty<IIntermediateElement>();
            }

			AllUmlTypes umlType = intermediateObject.GetUmlType();
            // This list holds only references whose GroupName is "Error". It is also the list that
            // is returned, so these references are sent out ahead of the object itself.
            var outRefs = new List<IIntermediateElement>(SourceRepository.GetOutReferences(intermediateObject.Identifier).Where(x => x.GroupName == "Error"));
						
            IntermediateObjectBuilder iob = _isolatedConditionalElementConverter.Convert(intermediateObject, outRefs);

			// A null builder drops everything, including the error references already collected.
			if (iob == null)
            {
                log.Debug("Converter returned null for UmlType: " + umlType + ". At this Point the IntermediateObject is: " + intermediateObject);
                return Enumerable.Empty<IIntermediateElement>();
            }

            // Interfaces are looked up by the type's string name. They all write into one builder
            // through AddOrUpdateProperty, so a later interface overwrites a value of the same MMS
            // name from an earlier one.
            IEnumerable<Type> intfs = MyUmlDefinition.GetInterfaces(umlType.ToStringFast());
            foreach (var intf in intfs.Select(a => a.Name))
            {
                ConvertObjectToMmsJson(intermediateObject, intf, iob, outRefs);
            }

            // The converted object is appended last, after every error reference.
            outRefs.Add(iob.ToIntermediateObject());

            return outRefs;
		}

        /// <summary>
        /// Writes the interface's value properties under their MMS names, the inverse of
        /// ToUmlConverter.MapConsideringMyUmlType.
        /// </summary>
        private void ConvertObjectToMmsJson(IIntermediateObject io, string intf, IntermediateObjectBuilder iob, List<IIntermediateElement> outRefs)
        {
            foreach (ValuePropertyDefinition prop in MyUmlDefinition.GetPropertyDefinitions(intf, false))
            {
                // The builder's MMS type fills MapPropertyName's bagName parameter. A BagName of
                // "MetaTypeAlias" maps to "MetaClassName". An MMS type of "Files", or a BagName of
                // "$id" or "$ref", maps to "".
                var attribute = new ModelPropertyValidator.ElementAttribute(prop.Namespace, prop.BagName, PropertyNameMapper.MapPropertyName(prop.BagName, iob.GetMmsType()));
                var value = PropertyValueHelper.GetLowerCaseValue(attribute, io);
                // A property is written only when both its mapped name and its read value are
                // non-empty, so empty values leave no key.
                if (!string.IsNullOrEmpty(attribute.MmsName) && !string.IsNullOrEmpty(value)) iob.AddOrUpdateProperty(attribute.MmsName, Adapter.NoMagicMmsJson.PropertyMapping.ReferenceKey, value);
            }
        }

        /// <summary>
        /// Null or empty parts are dropped before joining, so Join("/", "a", "", "b") gives "a/b"
        /// with no doubled separator.
        /// </summary>
        private static string Join(string seperator, params string[] theString)
        {
            string delimiter = (seperator);
            IEnumerable<string> words = theString.Where(_ => !string.IsNullOrEmpty(_));
            return string.Join(delimiter, words);
        }

        /// <summary>
        /// The owner's identifier comes from the first outgoing "Owner" reference when either the
        /// "AssignedFile" or "FileReference" tag is non-empty. With neither tag set, the element's
        /// own identifier is returned.
        /// </summary>
        private Identifier GetIdOfOwner(IIntermediateObject element)
        {
            if (!string.IsNullOrEmpty(element.MetaInfo.GetInfoTag("AssignedFile")) ||
                !string.IsNullOrEmpty(element.MetaInfo.GetInfoTag("FileReference")))
            {
                return SourceRepository.GetOutReferences(element, "Owner").FirstOrDefault();
            }
            return element.Identifier;
        }

        /// <summary>
        /// The reference's Target is resolved against the source repository.
        /// </summary>
        private IIntermediateObject GetTargetOfReference(IntermediateReference r)
        {
            return SourceRepository.GetObject(r.Target);
        }
    }
}
