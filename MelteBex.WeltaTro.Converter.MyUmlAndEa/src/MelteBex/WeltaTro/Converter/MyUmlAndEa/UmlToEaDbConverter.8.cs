/*
 * Converts MyUml elements into EaDb rows, one override per UML element kind, all sharing one
 * ToEaDBConversionData context. Each override picks the target EaTable and EaType, copies selected
 * properties and tags from data.Original into data.New or into pdata entries, and edits the
 * pending ConvertedReferences list. Most return true. A few hand extra rows back through
 * AddToReturn or end with WithYieldBreak. Pin and Port build small state objects
 * (PinConversionState, PortConversionState) whose methods serve as predicates when filtering
 * references. Several keys, defaults and exclusion values come from StringTable.ResolveString
 * rather than literals.
 */
using System.Linq;
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.MyUml.Constants;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.WeltaTro.Adapter.ReadEaDB;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion;
using MelteBex.WeltaTro.Converters;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Extensions;
using StringExtensions = MelteBex.WeltaTro.Contracts.Extensions.StringExtensions;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa
{
    /// <summary>
    /// converting MyUml to EaDb
    /// </summary>
    public partial class UmlToEaDbConverter : UmlTypeConverter<ToEaDBConversionData>
    {
        /// <inheritdoc />
        protected override bool Convert_NamedElement(ToEaDBConversionData data)
        {
            // Comments take an early exit: they become Note rows aimed at t_xref, and the false
            // return means none of the stereotype mappings below run for them.
            if (data.Original.Object.GetUmlType() == AllUmlTypes.Comment)
            {
                data.Type = AllEaTypes.Note;
                data.Table = EaTable.t_xref;
                return false;
            }

            // Twenty stereotype mappings run in a fixed table order joined by &&, so the first one
            // that returns false stops the rest and the method returns false. Only t_operationtag
            // gets a non-null third argument, built by PrependWithDelimiter from three resolved
            // strings.
            return ApplyStereotypeMapping(data, EaTable.t_xref, null, false)
                && ApplyStereotypeMapping(data, EaTable.t_objectproperties, null, false)
                && ApplyStereotypeMapping(data, EaTable.t_objectresource, null, false)
                && ApplyStereotypeMapping(data, EaTable.t_objectconstraint, null, false)
                && ApplyStereotypeMapping(data, EaTable.t_attributeconstraint, null, false)
                && ApplyStereotypeMapping(data, EaTable.t_attributetag, null, false)
                && ApplyStereotypeMapping(data, EaTable.t_attribute, null, false)
                && ApplyStereotypeMapping(data, EaTable.t_operationtag, DelimitedStringExtensions.PrependWithDelimiter(StringTable.ResolveString(52123), StringTable.ResolveString(52114), StringTable.ResolveString(52101)), false)
                && ApplyStereotypeMapping(data, EaTable.t_operationconstraint, null, false)
                && ApplyStereotypeMapping(data, EaTable.t_stereotype, null, false)
                && ApplyStereotypeMapping(data, EaTable.t_Image, null, false)
                && ApplyStereotypeMapping(data, EaTable.t_document, null, false)
                && ApplyStereotypeMapping(data, EaTable.t_complexnotation, null, false)
                && ApplyStereotypeMapping(data, EaTable.t_diagramobjects, null, false)
                && ApplyStereotypeMapping(data, EaTable.t_diagram, null, false)
                && ApplyStereotypeMapping(data, EaTable.t_diagrambits, null, false)
                && ApplyStereotypeMapping(data, EaTable.t_diagramsignal, null, false)
                && ApplyStereotypeMapping(data, EaTable.t_connectortag, null, false)
                && ApplyStereotypeMapping(data, EaTable.t_keyword, null, false)
                && ApplyStereotypeMapping(data, EaTable.RunState, null, false);
        }

        /// <inheritdoc />
        protected override bool Convert_Node(ToEaDBConversionData data)
        {
            // Nodes go to t_object with the "State" object type instead of a node-specific one.
            data.Table = EaTable.t_object;
            data.Type = AllEaTypes.Node;
            data.ObjectType = "State";
            return true;
        }

        /// <inheritdoc />
        protected override bool Convert_ObjectFlow(ToEaDBConversionData data)
        {
            data.Table = EaTable.t_connector;
            data.Type = AllEaTypes.ObjectFlow;
            data.ConnectorType = "StateFlow";
            // Connector_Type is filled from the Weight value specification that this element
            // references, looked up through SourceRepository.
            data.New.SetProperty("Connector_Type", data.Identifier.GetReferencedValueSpecificationValue(SourceRepository, MyUmlReference.Weight));
            // The property is passed through NullIfContainedIn with a one-entry list before it is
            // stored as a pdata entry.
            data.SetPdataEntry(StringTable.ResolveString(51951), StringExtensions2.NullIfContainedIn(data.Original.GetProperty(StringTable.ResolveString(51951)), new[] { StringTable.ResolveString(51867) }));
            data.SetPdataEntry(StringTable.ResolveString(51857), data.Original.GetProperty(StringExtensions2.NullIfContainedIn(StringTable.ResolveString(51857), new[] { StringTable.ResolveString(51867) })));
            return true;
        }

        /// <inheritdoc />
        protected override bool Convert_ObjectNode(ToEaDBConversionData data)
        {
            data.Table = EaTable.t_object;
            data.Type = AllEaTypes.ObjectNode;
            // ProgrammingLanguage is checked against the single value "XMI-16" before storage;
            // Persistence is copied without that check.
            data.SetPdataEntry("ProgrammingLanguage", StringExtensions2.NullIfContainedIn(data.Original.GetProperty("ProgrammingLanguage"), new[] { "XMI-16" }));
            data.SetPdataEntry("Persistence", data.Original.GetProperty("Persistence"));
            return true;
        }

        /// <inheritdoc />
        protected override bool Convert_OpaqueAction(ToEaDBConversionData data)
        {
            data.SetPdataEntry("Style", data.Original.GetProperty("EAStyle"));
            // Style is written first, and ";Roundness=0;" is appended to the context style only
            // when the resolved tag equals the given value.
            if (data.Original.GetTag(StringTable.ResolveString(54617)) == "euml_m108_e-purpose")
            {
                data.Context.AppendStyle(";Roundness=0;", null);
            }

            return true;
        }

        /// <inheritdoc />
        protected override bool Convert_Operation(ToEaDBConversionData data)
        {
            data.Table = EaTable.t_operation;
            data.Type = AllEaTypes.StateMachine;
            data.ObjectType = "State";
            // Visibility, Scope, Abstract, Static and Concurrency all share one resolved fallback
            // and go through NormalizeTypeAlias. Abstract and Concurrency come from tags; the
            // other three come from properties.
            data.New.SetProperty("Visibility", UmlTextMapper.NormalizeTypeAlias(data.Original.GetProperty("Visibility", StringTable.ResolveString(54643))));
            data.New.SetProperty("Scope", UmlTextMapper.NormalizeTypeAlias(data.Original.GetProperty("Scope", StringTable.ResolveString(54643))));
            data.New.SetProperty("Abstract", UmlTextMapper.NormalizeTypeAlias(data.Original.GetTag(StringTable.ResolveString(54533), StringTable.ResolveString(54643))));
            data.New.SetProperty("Static", UmlTextMapper.NormalizeTypeAlias(data.Original.GetProperty("IsStatic", StringTable.ResolveString(54643))));
            data.New.SetProperty("Concurrency", UmlTextMapper.NormalizeTypeAlias(data.Original.GetTag(StringTable.ResolveString(54626), StringTable.ResolveString(54643))));
            return true;
        }

        /// <inheritdoc />
        protected override bool Convert_OutputPin(ToEaDBConversionData data)
        {
            data.SetPdataEntry("ObjectType", "OutputPin");
            return true;
        }

        /// <inheritdoc />
        protected override bool Convert_Pin(ToEaDBConversionData data)
        {
            // The state object carries the context and owner id so its methods can be used as
            // predicates in RemoveAll and Any below.
            var state = new PinConversionState();
            state.ConversionContext = data;
            data.Table = EaTable.t_object;
            data.Type = AllEaTypes.State;
            data.ObjectType = "ActivityPin";
            data.New.SetProperty(StringTable.ResolveString(54684), GetMultiplicityText(data.Original.Object));
            data.SetPdataEntry(StringTable.ResolveString(54661), StringExtensions2.NullIfContainedIn(data.Original.GetProperty(StringTable.ResolveString(54661)), new[] { StringTable.ResolveString(54719) }));
            // The value is read under one resolved key and stored under another, and it is checked
            // against the empty string.
            data.SetPdataEntry(StringTable.ResolveString(54740), StringExtensions2.NullIfContainedIn(data.Original.GetProperty(StringTable.ResolveString(54722)), new[] { string.Empty }));
            data.SetPdataEntry(StringTable.ResolveString(54769), StringExtensions2.NullIfContainedIn(data.Original.GetTag(StringTable.ResolveString(54765)), new[] { string.Empty }));

            var tagRefId = data.Original.GetTag(StringTable.ResolveString(54575));
            // SourcePrefix is the target id of the first "Owner" out-reference, or null when there
            // is none. It must be assigned before the RemoveAll below, which uses the state
            // object.
            state.SourcePrefix = MetaInfoExtensions.WhereGroupName(data.OutReferences, "Owner").FirstOrDefault()?.Target?.Id;
            var idRefG2 = MetaInfoExtensions.WhereGroupName(data.OutReferences, "StyleReference").FirstOrDefault()?.Target?.Id;

            IntermediateReference res = null;
            string ownerId = null;
            // A provisional Owner reference to the owner; the branches below may replace it.
            if (!string.IsNullOrEmpty(state.SourcePrefix))
            {
                res = new IntermediateReference(data.Identifier, state.SourcePrefix, "Owner");
            }

            // Matching pending references are dropped before the new one is decided, so at most
            // one reference from this method is added back at the end.
            data.ConvertedReferences.RemoveAll(state.IsSourceOwnedInGroup3);

            // Outcomes for owner "A": with no StyleReference, a non-empty tag id "T" replaces the
            // reference with one to "T", and ownerId becomes "A" unless an AdditionalTagNames
            // entry passes StartsWithSourcePrefix. With StyleReference "B", the reference points
            // to "B" and ownerId is "A". With StyleReference "A", the reference to "A" stays and
            // ownerId stays null.
            if (string.IsNullOrEmpty(idRefG2))
            {
                if (!string.IsNullOrEmpty(tagRefId))
                {
                    res = new IntermediateReference(data.Identifier, tagRefId, "Owner");
                }

                if (state.SourcePrefix != null && !AdditionalTagNames.Any(state.StartsWithSourcePrefix))
                {
                    ownerId = state.SourcePrefix;
                }
            }
            else if (idRefG2 != state.SourcePrefix)
            {
                res = new IntermediateReference(data.Identifier, idRefG2, "Owner");
                ownerId = state.SourcePrefix;
            }

            // Written even when ownerId is null.
            data.New.SetProperty(StringTable.ResolveString(54365), ownerId);

            if (res != null)
            {
                data.ConvertedReferences.Add(res);
            }
            return true;
        }

        /// <inheritdoc />
        protected override bool Convert_Package(ToEaDBConversionData data)
        {
            data.Type = AllEaTypes.Package;
            data.Table = EaTable.t_package;
            data.ObjectType = "Package";
            // This property uses a resolved fallback and is normalized. Notes falls back to an
            // empty string and also receives a third argument, "description". Name falls back to a
            // resolved default.
            data.New.SetProperty(StringTable.ResolveString(55177), UmlTextMapper.NormalizeTypeAlias(data.Original.GetProperty(StringTable.ResolveString(55177), StringTable.ResolveString(55174))));
            data.New.SetProperty("Notes", data.Original.GetProperty("Notes", string.Empty, "description"));
            data.New.SetProperty("Name", data.Original.GetProperty("name", StringTable.ResolveString(55283)));
            data.SetPdataEntry(StringTable.ResolveString(55219), StringExtensions2.NullIfContainedIn(data.Original.GetProperty(StringTable.ResolveString(55219)), new[] { string.Empty }));
            return true;
        }

        /// <inheritdoc />
        protected override bool Convert_PackageImport(ToEaDBConversionData data)
        {
            data.Table = EaTable.t_connector;
            data.Type = AllEaTypes.Import;
            return true;
        }

        /// <inheritdoc />
        protected override bool Convert_PackageMerge(ToEaDBConversionData data)
        {
            data.Table = EaTable.t_connector;
            data.Type = AllEaTypes.PackageAccess;
            return true;
        }

        /// <inheritdoc />
        protected override bool Convert_Parameter(ToEaDBConversionData data)
        {
            data.Table = EaTable.t_operationparams;
            data.Type = AllEaTypes.Parameter;
            data.ObjectType = StringTable.ResolveString(54805);
            // A parameter owned by an Operation does not get its own row. Instead it emits
            // reference elements plus a t_operationpres row for the owner, keyed by this
            // parameter's Id, and stops through WithYieldBreak, so the bounds and Kind below are
            // skipped.
            var process = GetOwnerObject(data.Original.Object);
            if (process != null && process.GetUmlType() == AllUmlTypes.Operation)
            {
                data.AddToReturn(CreateReferenceElements(data.Original.Object, process, data.OutReferences));
                data.AddToReturn(ConvertToEaTable(process, EaTable.t_operationpres, data.Identifier.Id, null, null));
                return data.WithYieldBreak();
            }

            // Lower and upper bounds are taken from the UML element's multiplicity helpers.
            data.SetPdataEntry("Low", GetLowerBound(data.Original.Object));
            data.SetPdataEntry(StringTable.ResolveString(54988), GetUpperBound(data.Original.Object));
            data.SetPdataEntry(StringTable.ResolveString(54828), StringExtensions2.NullIfContainedIn(data.Original.GetProperty(StringTable.ResolveString(54828)), new[] { StringTable.ResolveString(55006) }));
            data.SetPdataEntry(StringTable.ResolveString(55034), StringExtensions2.NullIfContainedIn(data.Original.GetProperty(StringTable.ResolveString(55034)), new[] { StringTable.ResolveString(55029) }));
            // Pos comes from the Position value specification. Kind defaults to the lower-case
            // invariant name of ParameterDirectionKinds.In when no direction is set.
            data.New.SetProperty("Pos", data.Identifier.GetReferencedValueSpecificationValue(SourceRepository, MyUmlReference.Position));
            data.New.SetProperty("Kind", data.Original.GetProperty("direction", ParameterDirectionKinds.In.ToInvariantString().ToLower()));
            return true;
        }

        /// <inheritdoc />
        protected override bool Convert_Port(ToEaDBConversionData data)
        {
            // The state object gives the reference predicate below access to the conversion
            // context.
            var state = new PortConversionState();
            state.ConversionSource = data;
            data.Table = EaTable.t_object;
            data.Type = AllEaTypes.Port;
            data.ObjectType = "Port";
            data.SetPdataEntry(StringTable.ResolveString(54975), data.Original.GetProperty(StringTable.ResolveString(54975)));
            data.SetPdataEntry(StringTable.ResolveString(54937), StringExtensions2.NullIfContainedIn(data.Original.GetProperty(StringTable.ResolveString(54937)), new[] { StringTable.ResolveString(54930) }));
            data.SetPdataEntry("Is_Service", data.Identifier.GetReferencedValueSpecificationValue(SourceRepository, MyUmlReference.Position));
            data.SetPdataEntry(StringTable.ResolveString(54920), UmlTextMapper.NormalizeTypeAlias(data.Original.GetProperty(StringTable.ResolveString(54920), StringTable.ResolveString(54930))));
            data.SetPdataEntry(StringTable.ResolveString(53588), UmlTextMapper.NormalizeTypeAlias(data.Original.GetProperty(StringTable.ResolveString(53588), StringTable.ResolveString(54930))));
            data.SetPdataEntry(StringTable.ResolveString(54953), UmlTextMapper.NormalizeTypeAlias(data.Original.GetProperty(StringTable.ResolveString(54953), StringTable.ResolveString(54930))));
            data.SetPdataEntry(StringTable.ResolveString(53583), StringExtensions2.NullIfContainedIn(UmlTextMapper.NormalizeTypeAlias(data.Original.GetProperty(StringTable.ResolveString(53583))), new[] { StringTable.ResolveString(53628) }));
            // Aggregation receives the multiplicity text.
            data.New.SetProperty("Aggregation", GetMultiplicityText(data.Original.Object));

            // The first pending reference that matches the predicate is consumed: it is removed
            // from ConvertedReferences, and its target id becomes Part. Otherwise Part is set to
            // an empty string, so the property is written in both cases.
            var res = data.ConvertedReferences.FirstOrDefault(state.IsSourceOwnedInGroup4);
            if (res != null)
            {
                data.ConvertedReferences.Remove(res);
                data.New.SetProperty("Part", res.Target.Id);
            }
            else
            {
                data.New.SetProperty("Part", string.Empty);
            }

            // The tag defaults to "". A "TypeProcess" reference is added only when the id is
            // non-empty and SourceRepository can resolve it to an object.
            var idRef = data.Original.GetTag(StringTable.ResolveString(53623), "");
            if (!string.IsNullOrEmpty(idRef))
            {
                var prt = SourceRepository.GetObject(idRef);
                if (prt != null)
                {
                    data.ConvertedReferences.Add(new IntermediateReference(data.Identifier, idRef, "TypeProcess"));
                }
            }

            // Default gets the first "Default" target id, or an empty string when there is none.
            var def = MetaInfoExtensions.GetTargetIdentifiers(data.OutReferences, "Default").FirstOrDefault();
            if (def != null)
            {
                data.New.SetProperty("Default", def.Id);
            }
            else
            {
                data.New.SetProperty("Default", string.Empty);
            }

            // The builder conversions receive data.New only after every property above has been
            // set, so these two calls must stay last.
            data.AddToReturn(ConvertBuilderObjects(data.New, EaTable.t_object));
            data.AddToReturn(ConvertBuilderAttributes(data.New, EaTable.t_object));
            return true;
        }

        /// <inheritdoc />
        protected override bool Convert_PrimitiveType(ToEaDBConversionData data)
        {
            data.Table = EaTable.t_object;
            data.Type = AllEaTypes.DataType;
            data.ObjectType = "PrimitiveType";

            // Unflagged primitive types return true at once. WithYieldBreak is evaluated only for
            // objects flagged in VirtualObjects, and its result becomes the return value.
            return !VirtualObjects.IsFlagged(data.Original.Object.MetaInfo) || data.WithYieldBreak();
        }
    }
}
