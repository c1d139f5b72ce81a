/*
 * Converts an artifact from the intermediate UML model into either an object row or a connector
 * row of the EaDb model, and stamps behaviors with a type. Convert_Artifact starts with t_object
 * and switches to t_connector when the artifact's parent meta info is an association end. It also
 * switches when one of its outgoing Dependency elements carries a recognised name, which then
 * picks the connector type. For navigable owned association ends it also builds a direction custom
 * property from the linked member ends. Unrecognised dependency names end the conversion through
 * WithYieldBreak.
 */
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Properties.Logging;
using MelteBex.WeltaTro.Converters;
using MelteBex.WeltaTro.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa
{
    public partial class ToEaDbConverter : WeltaTro.Converters.UmlTypeConverter<ToEaDBConversionData>
    {
        protected override bool Convert_Artifact(ToEaDBConversionData data)
        {
            // Set only for artifacts owned by an association end; those return before the hash
            // index is copied.
            var nested = false;

            // Default target table, which the parent check and the dependency loop below may
            // replace.
            data.Table = EaTable.t_object;
            var parent = data.Original.GetMetaInfo(Conversion.Constants.META_INFO_PARENT);
            if (!String.IsNullOrEmpty(parent))
            {
                // An artifact under an association end becomes an untyped connector with an empty
                // object type.
                if (parent == Conversion.Constants.UML_2_5_TYPE_EAASSOCIATIONEND)
                {
                    data.Table = EaTable.t_connector;
                    data.Type = AllEaTypes.any;
                    data.ObjectType = string.Empty;
                    nested = true;
                }
            }

            // Profile info is read as a tag of the original but stored as meta info on the new
            // element.
            var profileInfo = data.Original.GetTag(Conversion.Constants.META_NAME_PROFILE_INFO);
            if (!String.IsNullOrEmpty(profileInfo))
            {
                data.New.SetMetaInfo(Conversion.Constants.META_NAME_PROFILE_INFO, profileInfo);
            }

            // Each outgoing reference is resolved or proxied, and only Dependency elements are
            // kept. Each one's commondata name picks the connector kind. With several
            // dependencies, a later one overwrites the Table and Type set by an earlier one.
            foreach (var tg in data.OutReferences.Select(l => Model.GetOrProxy_(l)).Where(intObj => intObj.GetUmlType() == AllUmlTypes.Dependency))
            {
                var tgProp = data.GetPropertyFrom(tg, "commondata", string.Empty, "name");
                switch (tgProp)
                {
                    case "deployment":
                        data.Table = EaTable.t_connector;
                        data.Type = AllEaTypes.Deployment;
                        break;
                    case "include usecase":
                        {
                            data.Table = EaTable.t_connector;
                            data.Type = AllEaTypes.Include;
                            // When present, the supplier identifier is recorded as an
                            // include_usecase reference from this artifact.
                            var depTg = data.Original.GetTaggedValue("supplierIdentifier");
                            if (!string.IsNullOrEmpty(depTg))
                                data.ConvertedReferences.Add(new IntermediateReference(data.Identifier,
                                    (Identifier)depTg, "include_usecase"));

                            break;
                        }
                    case "flow":
                        data.Table = EaTable.t_connector;
                        data.Type = AllEaTypes.Flow;
                        data.ObjectType = "Flow";
                        break;
                    case "IntegrationDelegate":
                        data.Table = EaTable.t_connector;
                        data.Type = AllEaTypes.trace;
                        data.ObjectType = "IntegrationDelegate";
                        break;
                    case "ItemFlow":
                        data.Table = EaTable.t_connector;
                        data.Type = AllEaTypes.Control_flow;
                        data.ObjectType = "ItemFlow";
                        break;
                    case "FlowConnection":
                        data.Table = EaTable.t_connector;
                        data.Type = AllEaTypes.Information_Flow;
                        data.ObjectType = "FlowConnection";
                        break;
                    case "navigable association end":
                        data.Table = EaTable.t_connector;
                        data.Type = AllEaTypes.Association;
                        // The parent meta info marks the new connector as belonging to an
                        // association end.
                        data.New.SetMetaInfo(Conversion.Constants.META_INFO_PARENT, "xsi:type:uml:cl:AssociationEnd");
                        break;
                    case "navigable_owned_association_end":
                        data.Table = EaTable.t_connector;
                        data.Type = AllEaTypes.Association;
                        data.New.SetMetaInfo(Conversion.Constants.META_INFO_PARENT, "xsi:type:uml:cl:AssociationEnd");
                        // Overrides the Association just set: exactly one outgoing "parentChild"
                        // reference gives Composition, while zero or two or more give
                        // Generalization.
                        var owningKind = data.OutReferences.Count(o => Model?.GetOrDefault(o)?.GetP("commondata", "name") == "parentChild");
                        if (owningKind == 1)
                            data.Type = AllEaTypes.Composition;
                        else
                            data.Type = AllEaTypes.Generalization;

                        var driecDepPropName = Conversion.Constants.EA_CONNECTOR_NAME_DIRECTION_INFORMATION;
                        // Counts member ends whose Opposite guid equals the supplier or client
                        // identifier guid.
                        var driecDepModelCounter = 0;
                        var driecDep = new List<(string value, string cpName, string cpId, string attrId)>();
                        // Unresolved references yield null, which fails the type comparison, so
                        // only resolved AssociationEnd elements remain.
                        var memberEnds = data.OutReferences.Select(l=>Model.GetOrDefault(l)).Where(r => r?.GetUmlType()==AllUmlTypes.AssociationEnd).ToList();
                        foreach (var memberEnd in memberEnds)
                        {
                            var attrId = memberEnd.GetP("commondata", "identifier");
                            var directedNavigationStatus =
                                memberEnd.GetP("umlProperties", "navigable");
                            // An "Inherited" navigability is replaced by the end's
                            // opposite-navigability property.
                            if (directedNavigationStatus == "Inherited")
                                directedNavigationStatus = memberEnd.GetP("umlProperties","association_end_opposite_navigability");

                            // A missing Opposite guid becomes an empty string, so it can still be
                            // compared and sorted.
                            var dm = ((Identifier)memberEnd.GetP("umlProperties", "Opposite")).ToGuid() ?? string.Empty;
                            if (dm == data.Original.GetTaggedValue("supplierIdentifier")?.ToGuid()
                                 || dm == data.Original.GetTaggedValue("clientIdentifier")?.ToGuid())
                                driecDepModelCounter++;

                            // Navigable or owned ends get the arrow-head marker with the
                            // represented type's name. Every other end gets the arrow-tail marker
                            // with the member end's name.
                            switch (directedNavigationStatus)
                            {
                                case Conversion.Constants.DIRECTED_NAVIGATION_STATUS_NAVIGABLE:
                                case Conversion.Constants.DIRECTED_NAVIGATION_STATUS_OWNED:
                                    var depTg = memberEnd.GetTaggedValue("representedType");
                                    driecDep.Add((Conversion.Constants.EA_DIRECTED_ASSOCIATION_ARROW_HEAD,
                                        GetName(Model.GetOrProxy_(depTg??"")),
                                        dm, attrId));
                                    break;

                                default:
                                    driecDep.Add((
                                        Conversion.Constants.EA_DIRECTED_ASSOCIATION_ARROW_TAIL,
                                        GetMemberEndName(data.Original, memberEnd, attrId, Conversion.Constants.NAME),
                                        dm, attrId));
                                    break;
                            }

                            // Stops once two ends have matched the supplier or client; the end
                            // that made the count reach two has already been added.
                            if (driecDepModelCounter == 2)
                                break;
                        }

                        // Entries are ordered by guid and joined as "value=cpName=cpId=attrId;".
                        // For example, ends with guids g2 and g1 produce the g1 entry first, then
                        // the g2 entry.
                        var driecDepText = string.Join("", driecDep.OrderBy(s => s.cpId)
                            .Select(s => $"{s.value}={s.cpName}={s.cpId}={s.attrId};"));
                        // With no member ends the text is empty, so no custom property is created
                        // and SkipXRefCustomProperties stays unchanged.
                        if (string.IsNullOrEmpty(driecDepText))
                            break;

                        // The direction text is attached as a custom property of the new object in
                        // the current table, and the flag below is set alongside it.
                        data.AddToReturn(CreateCustomProperty(data.New.Object, data.Table,
                            Conversion.Constants.CONNECTOR_CUSTOM_PROPERTIES_GET_ID, string.Empty,
                            driecDepPropName, driecDepText));
                        data.SkipXRefCustomProperties = true;
                        break;

                    // Both aggregation names map to the same Aggregation connector.
                    case "composite_aggregation":
                        data.Table = EaTable.t_connector;
                        data.Type = AllEaTypes.Aggregation;
                        data.New.SetMetaInfo(Conversion.Constants.META_INFO_PARENT, "xsi:type:uml:cl:AssociationEnd");
                        break;
                    case "shared aggregation":
                        data.Table = EaTable.t_connector;
                        data.Type = AllEaTypes.Aggregation;
                        data.New.SetMetaInfo(Conversion.Constants.META_INFO_PARENT, "xsi:type:uml:cl:AssociationEnd");
                        break;
                    case "connector":
                        data.Table = EaTable.t_connector;
                        data.Type = AllEaTypes.Generalization;
                        // Inside the foreach, continue moves on to the next dependency. Nothing
                        // follows the switch, so this acts like break.
                        continue;
                    default:
                        // Any other dependency name aborts the artifact's conversion with whatever
                        // WithYieldBreak returns. An artifact with no Dependency references never
                        // reaches this.
                        return data.WithYieldBreak();
                }

            }

            // Nested artifacts finish here without a hash index.
            if (nested)
            {
                return true;
            }

            // Copies the original's hash index into the conversion data's meta info, for
            // non-nested artifacts only.
            data.SetMetaInfo(Conversion.Constants.META_INFO_HASHINDEX, data.Original.GetProperty(Conversion.Constants.META_INFO_HASHINDEX, null, string.Empty));
            return true;
        }


#region behavior
        /// <summary>
        /// Records the original's type meta info, passing the BEHAVIOR constant as the fallback
        /// argument, and always reports success.
        /// </summary>
        protected override bool Convert_Behavior(ToEaDBConversionData data)
        {
            data.SetMetaInfo(Conversion.Constants.META_INFO_TYPE, data.Original.GetProperty(Conversion.Constants.META_INFO_TYPE, null, Conversion.Constants.BEHAVIOR));
            return true;
        }
#endregion behavior
    }
}
