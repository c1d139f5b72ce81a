/*
 * Converts UML intermediate objects into MMS element builders using rules looked up by UML type
 * name, and classifies objects by whether they are comments or have BaseClass out-references. Each
 * ElementSpec pairs an MMS type with ElementAttribute mappings from a UML namespace and name to an
 * MMS property name. The MMS type is stored as a meta info tag, which GetMmsType later reads back.
 */
using MelteBex.DataModels.MyUml;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ModelReaders;
using MelteBex.WeltaTro.Extensions;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using MelteBex.WeltaTro.Adapter.NoMagicMmsJson;

    internal partial class
        ModelPropertyValidator
    {
        /// <summary>
        /// Builds the MMS element for a UML element from its type's rule (null for a type without
        /// one): the MMS type as meta info and each rule property read by its UML name.
        /// </summary>
        internal IntermediateObjectBuilder Convert(IIntermediateObject io, List<IIntermediateElement> outRefs)
        {
            // The lookup key is the UML type's string form; a type with no rule returns null, so
            // callers must handle a missing builder.
            if (!rulesByName.TryGetValue(io.GetUmlType().ToStringFast(), out var spec)) return null;
            var iob = new IntermediateObjectBuilder(io.Identifier);
            iob.MetaInfo.AddOrUpdateInfoTag(PropertyMapping.IntermediateDataMagicTypeKey, spec.MmsType);
            foreach (var attribute in spec.Properties)
            {
                var value = PropertyValueHelper.GetLowerCaseValue(attribute, io);
                // Null or empty values are dropped, so the element carries only properties that
                // have a value, each written under its MMS name with the reference key.
                if (!string.IsNullOrEmpty(value)) iob.AddOrUpdateProperty(attribute.MmsName, PropertyMapping.ReferenceKey, value);
            }
            return iob;
        }

        /// <summary>
        /// This is the exact negation of IsTypeOrReferenced: it is true only for a non-comment
        /// object with no BaseClass out-reference.
        /// </summary>
        bool IsNotTypeAndUnreferenced(IIntermediateObject io)
        {
            return !(io.GetUmlType() == AllUmlTypes.Comment ||
                     modelReader.GetOutReferences(io.Identifier, UmlRelations.BaseClass).Any());
        }

        bool IsTypeOrReferenced(IIntermediateObject io)
        {
            return io.GetUmlType() == AllUmlTypes.Comment ||
                   modelReader.GetOutReferences(io.Identifier, UmlRelations.BaseClass).Any();
        }

        [DebuggerDisplay("MmsType={MmsType}, Properties.Count={Properties}")]
        private class ElementSpec
        {
            public string MmsType;
            public List<ElementAttribute> Properties = new List<ElementAttribute>();

            public ElementSpec(string mmsType)
            {
                MmsType = mmsType;
                Properties = new List<ElementAttribute>();
            }
        }

        [DebuggerDisplay("{UmlNamespace,nq}:{UmlName,nq} => {MmsName,nq}")]
        internal class ElementAttribute
        {
            public string UmlNamespace;
            public string UmlName;
            public string MmsName;

            public ElementAttribute(string umlNamespace, string umlName, string mmsName)
            {
                this.UmlNamespace = umlNamespace;
                this.UmlName = umlName;
                this.MmsName = mmsName;
            }
        }
    }

    internal static class UmlRelations
    {
        /// <summary>
        /// nameof makes the value the text "BaseClass", which is used as the relation name in
        /// out-reference queries.
        /// </summary>
        public const string BaseClass = nameof(BaseClass);
    }
