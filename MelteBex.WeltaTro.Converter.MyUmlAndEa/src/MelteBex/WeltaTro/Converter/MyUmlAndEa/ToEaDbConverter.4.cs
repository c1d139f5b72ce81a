/*
 * Converts intermediate objects from the UML side into rows for EA database tables, with one
 * handler registered per table. Most handlers copy properties and tags from context.Original onto
 * context.New, filling a default when a value is missing. Some consult SourceRepository for owners
 * and references to derive IDs or link geometry. The package and diagram handlers also add extra
 * objects to the returned set through context.AddToReturn.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion;
using MelteBex.WeltaTro.Converters;
using MelteBex.WeltaTro.Extensions;

using EaTables = MelteBex.DataModels.EaDb.EaTable;
using DiagramTypes = MelteBex.DataModels.MyUml.DiagramInterchange.DiagramTypes;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa
{
    public partial class ToEaDbConverter : UmlTypeConverter<ToEaDBConversionData>
    {
        /// <summary>
        /// Writes nothing onto context.New; instead it emits one extra intermediate object per
        /// qualifying tag, marked with "$branch" meta info, whose CreatedDate comes from the tag's
        /// SimpleName and whose ModifiedDate comes from the tag's Value.
        /// </summary>
        [ConverterTypeRegistration(EaTables.t_package)]
        bool TakeT_package(ToEaDBConversionData context)
        {
            foreach (var tag in context.Original.Object.Tags)
            {
                // Only tags whose names start with "EA_", compared ordinally and so
                // case-sensitively, produce extra rows. Each row's identifier is derived from the
                // package and the tag name, so the same tag on the same package always yields the
                // same identifier.
                if (tag.Name.StartsWith("EA_", StringComparison.Ordinal)) context.AddToReturn(new IntermediateObject(
                            new MetaInfo(new KeyValuePair<string, string>[]{
                                    new KeyValuePair<string, string>("$branch", "true"),
                            }), (Identifier)GuidGenerator.GetGuid(new[] { "true", context.Identifier.Id, tag.Name }),
                            new[] {
                                IntermediateProperty.Create("CreatedDate", "DateTime", tag.SimpleName),
                                IntermediateProperty.Create("ModifiedDate", "DateTime", tag.Value)
                            }, new IIntermediateTag[0]
                ));
            }
            // Unlike the other handlers, which return a constant true, this one returns the result
            // of context.WithYieldBreak.
            return context.WithYieldBreak();
        }

        /// <summary>
        /// Notes and Type default to an empty string when absent, while the three tag lookups pass
        /// no default argument.
        /// </summary>
        [ConverterTypeRegistration(EaTables.t_objectproperties)]
        bool TakeT_objectProperties(ToEaDBConversionData context)
        {
            context.New.SetProperty("Notes", context.Original.GetProperty(@"Notes", string.Empty));
            context.New.SetProperty("Type", context.Original.GetProperty(@"Type", string.Empty));
            context.New.SetProperty("PropertyID", context.Original.GetTag("PropertyID"));
            // The source tag names newValue and oldValue are lower camel case, while the target
            // columns are capitalised.
            context.New.SetProperty("NewValue", context.Original.GetTag(@"newValue"));
            context.New.SetProperty("OldValue", context.Original.GetTag(@"oldValue"));
            return true;
        }

        [ConverterTypeRegistration(EaTables.t_object)]
        bool TakeT_object(ToEaDBConversionData context)
        {
            context.New.SetProperty("Object_type", context.Original.GetProperty(@"Type", string.Empty));
            context.New.SetProperty("Note", context.Original.GetProperty("Note", string.Empty));
            context.New.SetProperty("Author", context.Original.GetTag("Author", string.Empty));
            context.New.SetProperty("Status", context.Original.GetTag("Status", string.Empty));
            // When there is no Diagram_ID tag, the object's own identifier is used as the default.
            context.New.SetProperty("Diagram_ID", context.Original.GetTag("Diagram_ID", context.Identifier.Id));
            context.New.SetProperty("Parent", context.Original.GetTag("Parent"));
            // Package_ID depends on nesting depth: with root > P > O, the owner P has an owner of
            // its own, so O gets P.Id; if O's owner has no owner, the Package_ID tag is used,
            // defaulting to an empty string.
            var parent = SourceRepository.GetOwner(context.Identifier);
            if (SourceRepository.GetOwner(parent) != null)
            {
                context.New.SetProperty("Package_ID", parent.Id);
            }
            else
            {
                context.New.SetProperty("Package_ID", context.Original.GetTag("Package_ID", ""));
            }
            context.New.SetProperty("Classifier", context.Original.GetTag("Classifier", ""));
            context.New.SetProperty("NType", context.Original.GetTag("NType"));
            // Several columns are filled from tags with an "ea_" prefix rather than from tags
            // named like the column.
            context.New.SetProperty("CreatedDate", context.Original.GetTag("ea_createon"));
            context.New.SetProperty("ModifiedDate", context.Original.GetTag("ea_modifiedon"));
            context.New.SetProperty("originalBodyGUID", context.Original.GetTag("ea_ob"));
            // The raw IsRoot tag is normalised through EaValueFormat.GetBoolAsString before it is
            // stored.
            context.New.SetProperty("IsRoot", EaValueFormat.GetBoolAsString(context.Original.GetTag("IsRoot")));
            context.New.SetProperty("originalID", context.Original.GetTag("ea_og"));
            return true;
        }

        [ConverterTypeRegistration(EaTables.t_connector)]
        bool TakeT_connector(ToEaDBConversionData context)
        {
            context.New.SetProperty("Direction", context.Original.GetProperty("Direction", string.Empty));
            context.New.SetProperty("Connector_Type", context.Original.GetTag("Connector_Type", string.Empty));
            context.New.SetProperty("StyleEx", context.Original.GetTag("StyleEx", string.Empty));
            context.New.SetProperty("DiagramID", context.Original.GetTag("DiagramID", string.Empty));
            context.New.SetProperty("SourceCard", context.Original.GetTag("SourceCard", string.Empty));
            context.New.SetProperty("Notes", context.Original.GetTag("Notes", string.Empty));
            context.New.SetProperty("TargetCard", context.Original.GetTag("TargetCard", string.Empty));
            // Color is read from the ea_lineColor tag, not from a tag named Color.
            context.New.SetProperty("Color", context.Original.GetTag("ea_lineColor", string.Empty));
            context.New.SetProperty("BeginPointX", context.Original.GetTag("BeginPointX", string.Empty));
            context.New.SetProperty("EndPointX", context.Original.GetTag("EndPointX", string.Empty));
            context.New.SetProperty("BeginPointY", context.Original.GetTag("BeginPointY", string.Empty));
            context.New.SetProperty("EndPointY", context.Original.GetTag("EndPointY", string.Empty));
            var connectorOwner = SourceRepository.GetOwner(context.Identifier);
            // The owner is compared by reference with ReferenceData.Instance.Root: a connector
            // owned directly by the root keeps its Detail_XMI tag (default empty), and any other
            // connector stores its owner's id instead.
            if (connectorOwner == ReferenceData.Instance.Root)
            {
                context.New.SetProperty("Detail_XMI", context.Original.GetTag("Detail_XMI", ""));
            }
            else
            {
                context.New.SetProperty("Detail_XMI", connectorOwner.Id);
            }
            return true;
        }

        [ConverterTypeRegistration(EaTables.t_diagram)]
        bool TakeT_diagram(ToEaDBConversionData context)
        {
            context.New.SetProperty("StyleEx", context.Original.GetProperty(@"StyleEx", string.Empty));
            context.New.SetProperty("Diagram_Type", context.Original.GetProperty(@"DiagramType", string.Empty));
            context.New.SetProperty("ParentID", TakeParentId(context.Original.Object));
            // LineType defaults to "0" when the tag is absent.
            context.New.SetProperty("LineType", context.Original.GetTag("LineType", "0"));
            // Locked and Swimlanes_Locked both pass "ea_locked" as an extra argument to GetTag,
            // and each result is normalised through GetBoolAsString.
            context.New.SetProperty("Locked", EaValueFormat.GetBoolAsString(context.Original.GetTag("Locked", string.Empty, "ea_locked")));
            context.New.SetProperty("Swimlanes_Locked", EaValueFormat.GetBoolAsString(context.Original.GetTag("Swimlanes_Locked", string.Empty, "ea_locked")));
            ApplyDiagramStyle(context);
            context.New.SetProperty("Swimlanes", context.Original.GetTag("Swimlanes", string.Empty));
            context.New.SetProperty("ZOrder", context.Original.GetTag("ZOrder", string.Empty));
            context.New.SetProperty("Keywords", context.Original.GetTag("Keywords", string.Empty));
            context.New.SetProperty("ShowFileRef", context.Original.GetTag("ShowFileRef", string.Empty));
            // Refines the "name" meta info: with none it becomes Analysis, and with
            // ComponentDiagram it is replaced by the Type tag, falling back to ComponentDiagram,
            // so it stays unchanged when there is no Type tag. Any other value is kept as is.
            var metaInfo = context.New.GetMetaInfo("name");
            if (metaInfo == null)
            {
                context.New.SetMetaInfo("name", DiagramTypes.Analysis.ToInvariantString());
            }
            else if (metaInfo == DiagramTypes.ComponentDiagram.ToInvariantString())
            {
                context.New.SetMetaInfo("name", context.Original.GetTag("Type", DiagramTypes.ComponentDiagram.ToInvariantString()));
            }
            // The name property mirrors the meta info after the refinement above, so the two
            // always agree.
            context.New.SetProperty("name", context.New.GetMetaInfo("name"));
            context.New.SetProperty("Show_Col", context.Original.GetProperty(@"ShowCol", "Yes"));
            context.New.SetProperty("Show_Stereo_Col", context.Original.GetProperty(@"ShowStereoCol", "Yes"));
            context.New.SetProperty("Orientation", context.Original.GetProperty(@"Orientation", "L"));
            // These defaults are strings that pass through the same EaValueFormat converter as
            // real values, so a missing ShowDetails becomes GetIntegerAsString("0").
            context.New.SetProperty("ShowForeign", EaValueFormat.GetYesNoAsString(context.Original.GetProperty(@"ShowForeign", "Yes")));
            context.New.SetProperty("ShowDetails", EaValueFormat.GetIntegerAsString(context.Original.GetProperty(@"ShowDetails", "0")));
            // The source property key is lower camel case (showBorder), unlike its neighbours.
            context.New.SetProperty("ShowBorder", EaValueFormat.GetIntegerAsString(context.Original.GetProperty(@"showBorder", "1")));
            context.New.SetProperty("Show_Scope", EaValueFormat.GetIntegerAsString(context.Original.GetProperty(@"ShowScope", "1")));
            context.New.SetProperty("Scale", EaValueFormat.GetIntegerAsString(context.Original.GetProperty("Scale", "1")));
            context.New.SetProperty("cx", EaValueFormat.GetIntegerAsString(context.Original.GetProperty("cx", "1")));
            context.New.SetProperty("ShowPackageContents", EaValueFormat.GetIntegerAsString(context.Original.GetProperty(@"ShowPackageContents", "1")));
            context.New.SetProperty("cy", EaValueFormat.GetIntegerAsString(context.Original.GetProperty("cy", "0")));
            // Runs after every column above has been set on context.New.
            ApplyDiagramExtendedStyle(context);
            // This is given the meta info after the defaulting and refinement above.
            context.AddToReturn(CreateDiagramTypeObject(context.Original.Object, context.New.GetMetaInfo("name")));
            return true;
        }

        [ConverterTypeRegistration(EaTables.t_diagramlinks)]
        bool TakeT_diagramLinks(ToEaDBConversionData context)
        {
            // These locals keep their own names; they hold parsed point coordinates and the two
            // midpoint values computed from them.
            long timeL = 0L, timeR = 0L, timeSM = 0L, timeNM = 0L, timeSP = 0L, timeNP = 0L;

            // The DefaultLinkStyle lookup passes null as its default and "BriefcaseShared" as a
            // further argument, and the result is passed to GetIntegerAsString.
            context.New.SetProperty("RouteStyle", EaValueFormat.GetIntegerAsString(context.Original.GetProperty("DefaultLinkStyle", null, "BriefcaseShared")));
            context.New.SetProperty("InstanceID", context.Original.GetTag("InstanceID", string.Empty));
            context.New.SetProperty("NameExpr", context.Original.GetTag("NameExpr", string.Empty));
            // HiddenLinks starts empty, so each early return below leaves the row with an empty
            // HiddenLinks value.
            context.New.SetProperty("HiddenLinks", string.Empty);
            // SingleOrDefault throws if more than one nameRelation reference exists, and it yields
            // null when there are none.
            var nameRelation = ReferenceLookup.TargetsNamed(context.OutReferences, "nameRelation").SingleOrDefault();
            IReadOnlyIntermediateObject target = nameRelation == null ? null : SourceRepository.GetObject(nameRelation);
            if (target == null)
            {
                return true;
            }
            // When the target carries tags matching this filter, the SupplierEnd objects pointing
            // at it are checked; unless exactly two of them are connector ends, every end
            // reference is removed from the converted references.
            if (target.GetTags(TagFilter.Create("Property", "name", "ClientEnd")).Any())
            {
                var ends = SourceRepository.GetInReferences(target, "SupplierEnd").Select(id => SourceRepository.GetObject(id)).Where(IsConnectorEnd);
                if (ends.Count() != 2)
                {
                    context.ConvertedReferences.RemoveAll(IsEndReference);
                }
            }
            var owner = SourceRepository.GetOwner(context.Identifier);
            // The first Client out-reference is preferred, and the first Supplier one is used only
            // when no Client reference exists.
            var link = SourceRepository.GetOutReferences(target.Identifier, "Client").FirstOrDefault()
                ?? SourceRepository.GetOutReferences(target.Identifier, "Supplier").FirstOrDefault();
            if (link == null)
            {
                return true;
            }
            // Only nameRelation referrers owned by this row's owner are considered; one where the
            // target is the source end is preferred over one where it is the target end.
            var candidates = SourceRepository.GetInReferences(link.Target, "nameRelation").Where(c => IsOwnedBy(c, owner));
            var reference = candidates.FirstOrDefault(c => IsSourceEnd(c, target))
                ?? candidates.FirstOrDefault(c => IsTargetEnd(c, target));
            if (reference == null)
            {
                return true;
            }
            var source = SourceRepository.GetObject(reference.Source);
            // long.TryParse sets its out value to 0 on failure, so a missing or non-numeric
            // coordinate counts as 0.
            long.TryParse(context.GetPropertyFrom(source, "EndPointY", string.Empty), out timeL);
            long.TryParse(context.GetPropertyFrom(source, "BeginPointX", string.Empty), out timeR);
            long.TryParse(context.GetPropertyFrom(source, "EndPointX", string.Empty), out timeSM);
            long.TryParse(context.GetPropertyFrom(source, "BeginPointY", string.Empty), out timeNM);
            // The midpoints use integer division, which truncates toward zero: BeginPointX 100 and
            // EndPointX 301 give 200, and BeginPointY -5 and EndPointY 0 give -2.
            timeSP = (timeR + timeSM) / 2L;
            timeNP = (timeNM + timeL) / 2L;
            // The original HiddenLinks tag (default empty) is passed with the midpoint to
            // MoveGeometry, and the result replaces the empty value set earlier.
            context.New.SetProperty("HiddenLinks", MoveGeometry(context.Original.GetTag("HiddenLinks", ""), timeSP, timeNP));
            return true;
        }
    }
}
