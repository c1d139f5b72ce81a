/*
 * Converts an object read from a MYUML source repository into EA database conversion data. Convert
 * creates a new target object, wraps it together with the incoming object, runs
 * ConversionFirstStep on that wrapped item and returns the single target. The helper methods fill
 * in a default EA table and type from the original object, except for diagram, tag, document and
 * dependent-table rows. They also work out an attribute's position among its owner's properties
 * and copy tags into properties that are missing. SourceRepository is set in the constructor and
 * is queried for owners, owned elements and references.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.StateMachines;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ModelReaders;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Extensions;
using MelteBex.WeltaTro.Converters;
using MelteBex.WeltaTro.Extensions;
using NLog;
using MyUmlTypes = MelteBex.DataModels.MyUml.Uml2.AllUmlTypes;
using EaTables = MelteBex.DataModels.EaDb.EaTable;

// ReSharper disable once IdentifierTypo
namespace MelteBex.WeltaTro.Converter.MyUmlAndEa
{
    using static IConversionObjectBuilder;

    [SourceScheme("MYUML")]
    [TargetScheme("EaDb")]
    public partial class ToEaDbConverter : UmlTypeConverter<ToEaDBConversionData>
    {
        private static Func<string, PseudoStateKinds> pseudoStateKindParser;
        private static Func<string, PropertyKinds> propertyKindParser;
        private static HashSet<string> ignoredTags;
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        private static List<string> tagOrder;
        private Func<EaTables, Func<ToEaDBConversionData, bool>> tableConverterFactory;
        private const string IsLiteralPrefix = "IsLiteral=";
        private const string UnionPrefix = "union=";

        // ReSharper disable once MemberCanBeInternal
        public ConversionOptions Options
        {
            get => options;
            set => this.options = value;
        }

        // The original intention of this was to set default values in case
        // the options are not set.

        // ReSharper disable once IdentifierTypo
        private ConversionOptions options = new ConversionOptions(
            EaObjectTagConversion: true,
            IncludeJointVentureInTagString: true,
            IncludeAppliedProfileInTagString: true
        );

        public ToEaDbConverter(IModelReader sourceRepository)
        {
            // Runs before SourceRepository is assigned.
            InitializeDictionaries();

            SourceRepository = sourceRepository;
        }

        public IEnumerable<IIntermediateElement> Convert(IIntermediateObject intermediateObject)
        {
            // ToList forces the iterator, so ConversionFirstStep runs once, at call time. Without
            // it, the conversion would run lazily and again on each enumeration of the result.
            return ConvertIterator(intermediateObject).ToList();
        }

        private IEnumerable<IIntermediateElement> ConvertIterator(IIntermediateObject intermediateObject)
        {
            var target = New(TargetScheme, MegaModelObject);
            var conversionItem = Wrap(intermediateObject, target);

            ConversionFirstStep(conversionItem);

            // The target is yielded only after the first conversion step has run on the wrapped
            // item.
            yield return target;
        }

        #region Transformers

        /// <summary>
        /// This method sets up the table if it was not specified.
        /// It WON'T change the already defined table
        /// </summary>
        private void SetupTable(ToEaDBConversionData item)
        {
            // we only try to define the table when the table is empty
            if (item.Table != EaTables.Undefined || item.Type == AllEaTypes.None)
            {
                // Leaves the item alone when a table is already chosen or its type is None. An
                // item whose type is still Undefined does go on to get a table.
                return;
            }

            // Diagram, tag, document and similar dependent-table rows get no default table.
            if (SkipSettingDefaults(item))
            {
                return;
            }

            var table = item.Original.Object.GetEaTable();
            // The item's table is only overwritten with a defined table, so an unmapped original
            // leaves Table as Undefined.
            if (table != EaTables.Undefined)
            {
                item.Table = table;
            }
        }

        /// <summary>
        /// This method sets up the type based on the type that comes from the uml object
        /// It WON'T change the already defined type
        /// </summary>
        private void SetupType(ToEaDBConversionData item)
        {
            // SetupDefaultType replaces the current type whenever the original object maps to a
            // defined EA type.
            if (SkipSettingDefaults(item))
            {
                return;
            }

            SetupDefaultType(item);
        }

        private void SetupDefaultType(ToEaDBConversionData item)
        {
            var type = item.Original.Object.GetEaType();
            if (type != AllEaTypes.Undefined)
            {
                item.Type = type;
            }
        }

        private bool SkipSettingDefaults(ToEaDBConversionData item)
        {
            // True for the diagram, diagram object, diagram link, tagged value, document and
            // header UML types. It is also true for rows of tables that hold tags, constraints,
            // translations, cross-references, operation parameters and conditions, and diagram
            // placements.
            return item.UmlType == MyUmlTypes.Diagram
                   || item.UmlType == MyUmlTypes.DiagramObject
                   || item.UmlType == MyUmlTypes.DiagramLink
                   || item.UmlType == MyUmlTypes.TaggedValue
                   || item.UmlType == MyUmlTypes.Document
                   || item.UmlType == MyUmlTypes.Header
                   || item.Table == EaTables.t_document
                   || item.Table == EaTables.t_header
                   || item.Table == EaTables.t_xref
                   || item.Table == EaTables.t_xrefextension
                   || item.Table == EaTables.t_objectproperties
                   || item.Table == EaTables.t_objecttag
                   || item.Table == EaTables.t_objecttxlation
                   || item.Table == EaTables.t_objectconstraint
                   || item.Table == EaTables.t_attributetag
                   || item.Table == EaTables.t_attributeconstraints
                   || item.Table == EaTables.t_operationtag
                   || item.Table == EaTables.t_operationparams
                   || item.Table == EaTables.t_operationposts
                   || item.Table == EaTables.t_operationpres
                   || item.Table == EaTables.t_connectortag
                   || item.Table == EaTables.t_connectorconstraint
                   || item.Table == EaTables.t_connectortxlation
                   || item.Table == EaTables.t_packagetags
                   || item.Table == EaTables.t_diagramobjects
                   || item.Table == EaTables.t_diagramlinks;
        }

        /// <summary>
        /// Returns a 1-based position for the attribute among its owner's Property children. For
        /// example, if sibling B has Order 5 and the attribute A has Order 2, the sorted list is B,
        /// A. TakeWhile then counts one entry and the method returns 2. If the attribute isn't
        /// among them, every entry is counted before adding 1.
        /// </summary>
        private int GetEaOrderValue(IIntermediateObject attribute)
        {
            var owner = SourceRepository.GetOwner(attribute.Identifier);

            var attributes = SourceRepository.GetOwned(owner);

            var orderedProperties = new List<Tuple<int, string, Identifier>>();
            foreach (var attributeIdentifier in attributes)
            {
                var attributeObject = SourceRepository.GetObject(attributeIdentifier);
                // Owned objects that are missing or aren't Property are not ranked.
                if (attributeObject != null && attributeObject.GetUmlType() == MyUmlTypes.Property)
                {
                    var stereotype = SourceRepository.GetOutReferences(attributeIdentifier, "appliedStereotype").Select(t => t.ToObjectReferenceTypeValue()).FirstOrDefault();
                    var attributeOrderValue = attributeObject?.GetPropertyValue("Order", null, null);
                    // A missing or non-integer Order counts as 1.
                    if (!int.TryParse(attributeOrderValue, out var orderValue))
                        orderValue = 1;

                    orderedProperties.Add(Tuple.Create(orderValue, stereotype, attributeIdentifier));
                }
            }

            // Ties on Order are broken by stereotype name, descending by ordinal comparison, so a
            // property with no stereotype sorts after one that has a stereotype.
            var endOrder = orderedProperties.OrderByDescending(t => t.Item1).ThenByDescending(t => t.Item2, StringComparer.Ordinal)
                .TakeWhile(t => t.Item3 != attribute.Identifier)
                .Count() + 1;

            return endOrder;
        }

        /// <summary>
        /// Passing true for static_value, leaf or derived skips copying that tag. The ordered and
        /// extensibility tags are always offered for copying. The method returns true in every
        /// case.
        /// </summary>
        private static bool SetupProperties(ToEaDBConversionData item, bool static_value, bool leaf, bool derived)
        {
            CopyTagIfNotPresent(item, MetaStaticAttribute, static_value);
            CopyTagIfNotPresent(item, MetaLeaf, leaf);
            CopyTagIfNotPresent(item, MetaIsOrdered);
            CopyTagIfNotPresent(item, MetaDerived, derived);
            CopyTagIfNotPresent(item, MetaExtensibility);

            return true;
        }

        /// <summary>
        /// Does nothing when defaultValue is true. Otherwise it copies the original's tag only if
        /// the new object has no property under that key yet, so a value set earlier is kept. It
        /// returns true in every case.
        /// </summary>
        private static bool CopyTagIfNotPresent(ToEaDBConversionData item, string key, bool defaultValue = false)
        {
            if (!defaultValue)
            {
                if (item.New.GetProperty(key) == null)
                {
                    // there is no property yet, take the tag of the original element
                    item.New.SetProperty(key, item.Original.GetTag(key, "", null));
                }
            }

            return true;
        }

        private IIntermediateObject GetParent(IIntermediateObject intermediateObject)
        {
            IIntermediateObject parent = null;

            var parentIdentifier = SourceRepository.GetOwner(intermediateObject.Identifier);

            // When the repository reports no owner, the method returns null without looking
            // anything up.
            if (parentIdentifier != null)
            {
                parent = SourceRepository.GetObject(parentIdentifier);
            }

            return parent;
        }

        #endregion
    }
}
