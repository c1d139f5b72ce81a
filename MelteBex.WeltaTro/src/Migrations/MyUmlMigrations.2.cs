/*
 * Migration steps that rewrite stored UML model objects through the shared View. Each public
 * method marked with MigrationMethod receives MigrationArguments for one object and then renames,
 * converts or removes that object's properties, or moves its references. The private helpers
 * replace flat string properties with small object graphs. Each graph is a ConstraintBody or
 * MemberEnd object that references its owner, can be mirrored by a reverse reference from the
 * owner, and has an InstanceValue child holding the string. New objects come from
 * CreateIntermediateObject, and their identifiers are derived from the owner's id plus a group
 * name.
 */
using System;
using System.Linq;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Interactions;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Contracts.ModelReaders;
using MelteBex.WeltaTro.Extensions;

namespace MelteBex.WeltaTro.Migrations
{
    public partial class MyUmlMigrations : IMigration
    {
        /// <summary>
        /// Moves the note's two string properties into constraint-body objects and then removes the
        /// properties. Both property reads default to empty, and an empty string makes the matching
        /// AddConstraintBodyReference call do nothing, so a note missing one property gains only
        /// the other body.
        /// </summary>
        private void ReplaceNoteBodyWithMetaInfo(MigrationArguments args)
        {
            var bodyName = args.Object.GetPropertyValue(MyUmlDefs.NoteBody, MyUmlDefs.StringDataType, string.Empty);
            var bodyText = args.Object.GetPropertyValue(MyUmlDefs.NoteBodyText, MyUmlDefs.StringDataType, string.Empty);
            // Only the first target of the annotated-element reference is taken and deleted; any
            // further targets are left in place.
            var annotatedElement = View.GetOutReferences(args.Object.Identifier, MyUmlDefs.AnnotatedElement_element).Select(x => x.Target).FirstOrDefault();
            if (annotatedElement != null)
            {
                View.DeleteObject(annotatedElement);
            }
            
            AddConstraintBodyReference(args.Object.Identifier, bodyName, MyUmlDefs.AnnotatedConstraint_element, true);

            // This lookup runs after the constraint body is added, but that body sits under a
            // different group, so only a pre-existing annotated body can be found and deleted
            // here.
            var body = View.GetOutReferences(args.Object.Identifier, MyUmlDefs.AnnotatedBody_element).Select(x => x.Target).FirstOrDefault();
            if (body != null)
            {
                View.DeleteObject(body);
            }

            AddConstraintBodyReference(args.Object.Identifier, bodyText, MyUmlDefs.AnnotatedBody_element, true);

            // The properties are removed only after their values have been copied into the new
            // objects above.
            args.RemoveProperty(MyUmlDefs.NoteBody, MyUmlDefs.StringDataType);
            args.RemoveProperty(MyUmlDefs.NoteBodyText, MyUmlDefs.StringDataType);
        }


        /// <summary>
        /// Replaces the association end owned by the association with an AssociationMemberEnds
        /// object that keeps only the names of the end's type and containing namespace.
        /// </summary>
        private void ReplaceRedundantAssociationInformation(MigrationArguments args)
        {
            // Only the first owned object whose UML type is AssociationEnd is handled; if there is
            // none, the association is unchanged.
            var unsafeAssociationEndRef = View.GetOwned(args.Object.Identifier).Select(View.GetObject).FirstOrDefault(x => x.UmlType == MyUmlDefs.AssociationEnd);
            if (unsafeAssociationEndRef == null)
            {
                return;
            }

            var associationEndType = View.GetOutReferences(unsafeAssociationEndRef.Identifier, MyUmlDefs.AssociationEnd_unsafeType_type).Select(x => x.Target).Select(View.GetObject).FirstOrDefault();
            var associationEndAssoc = View.GetOutReferences(unsafeAssociationEndRef.Identifier, MyUmlDefs.NamespacedElement_unsafeContainingNamespace_namespace).Select(x => x.Target).Select(View.GetObject).FirstOrDefault();

            // Associations whose end lacks a type or a containing namespace are left as they are.
            if (associationEndType == null || associationEndAssoc == null)
            {
                return;
            }

            // Names are read before the three objects are deleted below, because after deletion
            // they are no longer reachable.
            var typeName = associationEndType.GetPropertyValue(MyUmlDefs.NamedElement_name, MyUmlDefs.StringDataType, string.Empty);
            var assocName = associationEndAssoc.GetPropertyValue(MyUmlDefs.NamedElement_name, MyUmlDefs.StringDataType, string.Empty);

            View.DeleteObject(unsafeAssociationEndRef.Identifier);
            View.DeleteObject(associationEndType.Identifier);
            View.DeleteObject(associationEndAssoc.Identifier);

            // The id is derived from the association's id and the AssociationMemberEnds type
            // string, so it depends only on which association is being migrated.
            var memberEndsId = GuidGenerator.GetGuid(args.Object.Identifier.Id, MyUmlDefs.AssociationMemberEnds);
            var memberEndsBuilder = CreateIntermediateObject((Identifier) memberEndsId, MyUmlDefs.AssociationMemberEnds, MetaInfoMark.CreatedByConversion);
            View.AddObject(memberEndsBuilder.ToIntermediateObject());
            View.AddReference((Identifier) memberEndsId, MyUmlDefs.AssociationMemberEnds_association, args.Object.Identifier);
            // Each name becomes its own MemberEnd under a different group. A name that is empty,
            // for example an unnamed type, produces no MemberEnd, while the AssociationMemberEnds
            // object is still created.
            AddMemberEndReference(memberEndsBuilder.Identifier, typeName, MyUmlDefs.AssociationEnd_unsafeType_type, true);
            AddMemberEndReference(memberEndsBuilder.Identifier, assocName, MyUmlDefs.NamespacedElement_unsafeContainingNamespace_namespace, true);
        }

        /// <summary>
        /// Creates an InstanceValue child that holds the string and links it to the owner as an
        /// owned member. An empty or null value adds nothing.
        /// </summary>
        private void AddValueReference(Identifier owner, string value, string groupName, bool shadow, MetaInfoMark infoMark = MetaInfoMark.CreatedByConversion)
        {
            if (string.IsNullOrEmpty(value))
            {
                return;
            }

            var valueId = GuidGenerator.GetGuid(owner.Id, groupName);
            var valueBuilder = CreateIntermediateObject((Identifier) valueId, MyUmlDefs.InstanceValue, infoMark);
            valueBuilder.AddOrUpdateProperty(MyUmlDefs.InstanceSpecification_unsafeSlot_value_value, MyUmlDefs.StringDataType, value, (string) null);
            View.AddObject(valueBuilder.ToIntermediateObject());
            // The value always points to its owner. The reverse reference from the owner, under
            // groupName, is added only when shadow is true.
            View.AddReference((Identifier) valueId, MyUmlDefs.Namespace_ownedMember, owner);
            if (shadow)
            {
                View.AddReference(owner, groupName, (Identifier) valueId);
            }
        }

        /// <summary>
        /// Builds a ConstraintBody for the constraint under groupName and stores the text in an
        /// InstanceValue beneath it. Because the body id is derived from the constraint id and
        /// groupName, the two groups used by ReplaceNoteBodyWithMetaInfo yield distinct bodies.
        /// </summary>
        private void AddConstraintBodyReference(Identifier constraint, string body, string groupName, bool shadow)
        {
            if (string.IsNullOrEmpty(body))
            {
                return;
            }

            var bodyId = GuidGenerator.GetGuid(constraint.Id, groupName);
            var bodyBuilder = CreateIntermediateObject((Identifier) bodyId, MyUmlDefs.ConstraintBody, MetaInfoMark.CreatedByConversion);
            View.AddObject(bodyBuilder.ToIntermediateObject());
            View.AddReference((Identifier) bodyId, MyUmlDefs.ConstraintBody_owner, constraint);
            if (shadow)
            {
                View.AddReference(constraint, groupName, (Identifier) bodyId);
            }

            // The value is not shadowed, so the body reaches its text only through the value's
            // owned-member reference pointing back at it.
            AddValueReference(bodyBuilder.Identifier, body, MyUmlDefs.ConstraintBody_value, false, MetaInfoMark.CreatedByConversion);
        }

        /// <summary>
        /// Same pattern as AddConstraintBodyReference, but builds a MemberEnd whose InstanceValue
        /// child holds the name.
        /// </summary>
        private void AddMemberEndReference(Identifier owner, string memberEnd, string groupName, bool shadow)
        {
            if (string.IsNullOrEmpty(memberEnd))
            {
                return;
            }

            var memberEndId = GuidGenerator.GetGuid(owner.Id, groupName);
            var memberEndBuilder = CreateIntermediateObject((Identifier) memberEndId, MyUmlDefs.MemberEnd, MetaInfoMark.CreatedByConversion);
            View.AddObject(memberEndBuilder.ToIntermediateObject());
            View.AddReference((Identifier) memberEndId, MyUmlDefs.MemberEnd_owner, owner);
            if (shadow)
            {
                View.AddReference(owner, groupName, (Identifier) memberEndId);
            }

            AddValueReference(memberEndBuilder.Identifier, memberEnd, MyUmlDefs.MemberEnd_value, false, MetaInfoMark.CreatedByConversion);
        }

        /// <summary>
        /// Returns a builder, not an object; callers must call ToIntermediateObject and add the
        /// result to the View themselves.
        /// </summary>
        private static IntermediateObjectBuilder CreateIntermediateObject(Identifier id, string umlType, MetaInfoMark infoMark = MetaInfoMark.CreatedByConversion)
        {
            var metaInfoBuilder = new MetaInfoBuilder();
            metaInfoBuilder.SetUmlType(umlType);
            // The mark's enum name is stored as the value of the Info tag.
            metaInfoBuilder.AddOrUpdateInfoTag(infoMark.ToString(), MetaTag.Info);
            // Partial and then Converted are both written to the ConversionStatus tag, in this
            // order.
            metaInfoBuilder.AddOrUpdateInfoTag(MetaTag.Partial, MetaTag.ConversionStatus);
            metaInfoBuilder.AddOrUpdateInfoTag(MetaTag.Converted, MetaTag.ConversionStatus);
            return new IntermediateObjectBuilder(metaInfoBuilder, id);
        }

        [MigrationMethod(ApplyUpToVersion = "", Description = "LEE-3643 Notes and virtual connectors")]
        public void VirtualConnectedNotes(MigrationArguments args)
        {
            // Each tag on the object names a reference group by its Id. Every reference in that
            // group is moved to the note-value group with the same source and target.
            foreach (var item in args.Object.GetTags(MyUmlDefs.NotedConnectorSource ))
            {
                // The loop variable is copied so the lambda captures this iteration's tag.
                var item1 = item;
                // The matching references are copied into a list first, so deleting and adding
                // references inside the loop does not change the sequence being read.
                var value = View.GetReferences(args.Object).Where(x => x.GroupName == item1.Id).ToList();
                foreach (var reference in value)
                {
                    View.DeleteReference(reference.Source, reference.GroupName, reference.Target);
                    View.AddReference(reference.Source, MyUmlDefs.NotedConnectorSource__noteValue, reference.Target);
                }
            }
        }

        [MigrationMethod(ApplyUpToVersion = "", Description = "UMint-995 Update MyUmlDefintions to include reference information")]
        public void RemoveVanishedProperties(MigrationArguments args)
        {
            // The name-expression property is removed from every object, whatever its UML type.
            args.RemoveProperty(MyUmlDefs.NamedElement_nameExpression_value, MyUmlDefs.StringDataType);
            if (args.UmlType == MyUmlDefs.ValueSpecification)
            {
                // For value specifications, the string-typed property is moved to the SpecialType
                // type of the same name.
                var body = args.Object.GetPropertyValue(MyUmlDefs.InstanceValue___NoType, MyUmlDefs.StringDataType);
                if (body != null)
                {
                    var languageName = args.Object.GetPropertyValue(MyUmlDefs.InstanceValue___NoType, MyUmlDefs.SpecialType);
                    // An existing SpecialType value is kept. When none exists, the string is
                    // copied over unless it equals TextBox, in which case it is dropped. In both
                    // cases the string-typed property is removed.
                    if (languageName == null)
                    {
                        if (body != MyUmlDefs.TextBox)
                        {
                            args.SetProperty(MyUmlDefs.InstanceValue___NoType, MyUmlDefs.SpecialType, body);
                        }
                    }
                    args.RemoveProperty(MyUmlDefs.InstanceValue___NoType, MyUmlDefs.StringDataType);
                }
            }
        }

        [MigrationMethod(ApplyUpToVersion = "", Description = "UMint-1015 Create round trip tests for EA reader/convert ")]
        public void UpdateBehaviorSpecificationConstraint(MigrationArguments args)
        {
            // Every owned-member reference is removed and added back with identical source, group
            // and target. The list is taken first so the loop does not read references it is
            // changing.
            var references = View.GetOutReferences(args.Object.Identifier, MyUmlDefs.Namespace_ownedMember).ToList();
            foreach (var reference in references)
            {
                View.DeleteReference(reference.Source, reference.GroupName, reference.Target);
                View.AddReference(reference.Source, reference.GroupName, reference.Target);
            }
        }

        [MigrationMethod(ApplyUpToVersion = "", Description = "")]
        public void InteractionOperatorReplaceValueByName(MigrationArguments args)
        {
            if (args.UmlType == MyUmlDefs.InteractionOperator)
            {
                // The stored operator is passed through ToEnum with InteractionUse as the default
                // and written back as an invariant string, so the property ends up holding an enum
                // name.
                var value = args.Object.GetPropertyValue(MyUmlDefs.InteractionOperator_unsafeOperator_operator, MyUmlDefs.SpecialType);
                args.SetProperty(MyUmlDefs.InteractionOperator_unsafeOperator_operator, MyUmlDefs.SpecialType,
                    value.ToEnum(InteractionOperatorKind.InteractionUse).ToInvariantString());
            }
        }

        [MigrationMethod(ApplyUpToVersion = "", Description = "")]
        public void FixEnumerationLiterals(MigrationArguments args)
        {
            // deleteAll is reset at the top of each iteration, so one reference's decision never
            // carries over to the next.
            var deleteAll = false;
            string lastGroup;
            var intermediate = args.Object;
            if (args.UmlType == MyUmlDefs.Enumeration)
            {
                // Only enumerations whose Enumeration tag value contains "cplusplus" are touched.
                // Contains is case-sensitive here, so "CPlusPlus" would not match.
                if (args.Object.GetTagValue(MyUmlDefs.Enumeration, string.Empty).Contains("cplusplus"))
                {
                    var value = View.GetOutReferences(intermediate.Identifier).ToList();
                    foreach (var reference in value)
                    {
                        deleteAll = false;
                        lastGroup = reference.GroupName;
                        // Name references lose only the link, and their target object survives.
                        // Attribute and visibility references lose both the target object and the
                        // link. References in any other group are kept.
                        if (lastGroup == MyUmlDefs.EnumerationLiteral_namedElement_name)
                        {
                            deleteAll = true;
                        }
                        else if (lastGroup == MyUmlDefs.EnumerationLiteral_classifier_attribute ||
                            lastGroup == MyUmlDefs.EnumerationLiteral_namedElement_visibility)
                        {
                            deleteAll = true;
                            View.DeleteObject(reference.Target);
                        }

                        if (deleteAll)
                        {
                            View.DeleteReference(reference.Source, reference.GroupName, reference.Target);
                        }
                    }
                }
            }
        }
    }
}
