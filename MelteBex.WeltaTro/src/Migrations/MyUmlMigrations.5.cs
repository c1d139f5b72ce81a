/*
 * Migration steps that each take one object's MigrationArguments, read that object and its
 * references through View, and write changes back through View by adding objects, reparenting, or
 * adding and deleting references. Every change increments args.Modifications. Tag edits are
 * reassigned to a local object, which is then stored with View.AddObject. Two stereotype steps
 * share computeTransfTagValue, which builds a lowercase "{name;guid}" key from an object's
 * stereotype properties. One of them rewrites tags that point at stereotype objects, and the other
 * gives stereotype tagged-value objects that key as their new identifier.
 */
namespace MelteBex.WeltaTro.Migrations
{
    using System;
    using System.Linq;

    using MelteBex.DataModels.MyUml;
    using MelteBex.DataModels.WeltaTro.MetaData;
    using MelteBex.WeltaTro.Contracts;
    using MelteBex.WeltaTro.Contracts.ModelReaders;

    public partial class MyUmlMigrations : IMigration
    {
        [MigrationMethod(
            ApplyUpToVersion = "7.3.1",
            Description = "UMint-683: Associations are stored under the target of the non-navigable end.",
            Commit = "83c285bfaff962cc5105e0e637772427f48a23c8")]
        public void MoveAssociationsToNonNavigableEnd(MigrationArguments args)
        {
            // Objects tagged as the "Model" UML type are skipped; every other type continues
            // here.
            if (args.Object.MetaInfo.GetInfoTag(MigrationMetaInfoConstants.UmlType) == "Model")
            {
                return;
            }

            // An association whose own navigability info tag is NonNavigable is left where it is.
            if (args.Object.MetaInfo.GetInfoTag(MigrationMetaInfoConstants.Navigability) == "NonNavigable")
            {
                return;
            }

            // Both ends must be among the object's owned children. Their identifiers come from the
            // first GroupReferences and the first GroupAssociatedTo out-reference, and an end that
            // is not owned yields null and skips the move.
            var options = View.GetOwned(args.Object.Identifier).Select(View.GetObject).ToList();
            var sourceEndIdentifier = View.GetOutReferences(args.Object.Identifier, ModelTypes.GroupReferences)
                .Select(x => x.Target).FirstOrDefault();
            var targetEndIdentifier = View.GetOutReferences(args.Object.Identifier, ModelTypes.GroupAssociatedTo)
                .Select(x => x.Target).FirstOrDefault();
            if (sourceEndIdentifier != null && targetEndIdentifier != null)
            {
                var sourceEnd = options.FirstOrDefault(x => x.Identifier == sourceEndIdentifier);
                var targetEnd = options.FirstOrDefault(x => x.Identifier == targetEndIdentifier);
                if (sourceEnd != null && targetEnd != null)
                {
                    // A missing navigability property reads as "Undefined", so it counts as
                    // navigable. Only a NonNavigable source paired with a target that is not
                    // NonNavigable reparents the association under the target end: source
                    // NonNavigable with target Undefined moves it, while both NonNavigable leaves
                    // it.
                    if (sourceEnd.GetPropertyValue(ModelTypes.AssociationEnd, ModelTypePropertyNames.Navigability,
                            "Undefined") == "NonNavigable" &&
                        targetEnd.GetPropertyValue(ModelTypes.AssociationEnd, ModelTypePropertyNames.Navigability,
                            "Undefined") != "NonNavigable")
                    {
                        View.SetOwner(args.Object.Identifier, targetEndIdentifier);
                        args.Modifications++;
                    }
                }
            }

            // Because of the early return above, this type is never "Model" at this point; only
            // classifier roles, association roles and objects enter the branch below.
            var umlType = args.Object.MetaInfo.GetInfoTag(MigrationMetaInfoConstants.UmlType);
            if (umlType == ModelTypes.ClassifierRole   ||
                umlType == ModelTypes.AssociationRole  ||
                umlType == ModelTypes.Object)
            {
                // The tag is read once before either update, so the second test still sees the
                // original value. RootModel becomes RootPackage and RootPackage becomes RootModel,
                // with at most one branch firing when the two identifiers differ. Any other value,
                // including the "" default, is left alone.
                var collaboration = args.Object.GetTagValue(MigrationTaggedValues.OwnerCollaboration, "");
                if (collaboration == ModelIdentifiers.RootModel)
                {
                    View.AddObject(args.Object.AddOrUpdateTag(MigrationTaggedValues.OwnerCollaboration, ModelIdentifiers.RootPackage));
                    args.Modifications++;
                }
                if (collaboration == ModelIdentifiers.RootPackage)
                {
                    View.AddObject(args.Object.AddOrUpdateTag(MigrationTaggedValues.OwnerCollaboration, ModelIdentifiers.RootModel));
                    args.Modifications++;
                }
            }
        }

        [MigrationMethod(
            ApplyUpToVersion = "7.3.1",
            Description = "Additional stereotype drawing attributes.",
            Commit = "c263dd3a4e85d54c077d3a8428bc0f76e2031da9")]
        public void AddAdditionalStereotypeDrawingAttributes(MigrationArguments args)
        {
            if (args.UmlType == ModelTypes.Stereotype)
            {
                // The third argument is the fallback used when the Notes property is absent. Only
                // objects whose value equals the marker receive the extra drawing tags.
                if (args.Object.GetPropertyValue(ModelTypes.TaggedValue, ModelTypePropertyNames.Notes,
                        MyUmlMetaInfoConstants.DrawOptions) == "<UML608>")
                {
                    // Each AddOrUpdateTag result feeds the next call, so all six tags end up on
                    // one object that is stored once and counted as a single modification.
                    var newObject = args.Object;
                    newObject = newObject.AddOrUpdateTag(MyUmlMetaInfoConstants.DrawOptionsStereoShowLabel, "<UML610>");
                    newObject = newObject.AddOrUpdateTag(MyUmlMetaInfoConstants.DrawOptionsStereoEndChar, "<UML610>");
                    newObject = newObject.AddOrUpdateTag(MyUmlMetaInfoConstants.DrawOptionsStereoStartChar, "<UML610>");
                    newObject = newObject.AddOrUpdateTag(MyUmlMetaInfoConstants.DrawOptionsStereoShowIcon, "<UML610>");
                    newObject = newObject.AddOrUpdateTag(MyUmlMetaInfoConstants.DrawOptionsStereoShowType, "<UML609>");
                    newObject = newObject.AddOrUpdateTag(MyUmlMetaInfoConstants.DrawOptionsStereoParsed, "");

                    View.AddObject(newObject);
                    args.Modifications++;
                }
            }
        }

        [MigrationMethod(
            ApplyUpToVersion = "7.3.1",
            Description = "Remove a certain type of reference which is only used for internal calculations.")]
        public void RemoveDoppelgangerReferences(MigrationArguments args)
        {
            var identifier = args.Object.Identifier;
            // References are gathered in both directions because the object may be either end of
            // such a reference. Each deleted reference adds one modification.
            var references = View.GetInReferences(identifier, ModelTypes.ReverseReferencedReference)
                .Concat(View.GetOutReferences(identifier, ModelTypes.ReverseReferencedReference));

            foreach (var reference in references)
            {
                View.DeleteReference(reference.Source, reference.GroupName, reference.Target);
                args.Modifications++;
            }
        }

        [MigrationMethod(
            ApplyUpToVersion = "7.3.1",
            Description = "UMint-704: Modify t_tagedvalue.Notes values.")]
        public void ModifyTaggedValueNotes(MigrationArguments args)
        {
            // With no owner the base class is null, no case matches and nothing changes. The tags
            // that get rewritten are read from args.Object, while the switch tests the owner's
            // base class.
            var baseClass = args.Owner.Value?.MetaInfo.GetInfoTag(ModelTaggedValues.BaseClass);

            switch (baseClass)
            {
                case ModelTypes.Method:
                case ModelTypes.Operation:
                case ModelTypes.Constructor:
                    // Methods, operations and constructors are converted only when their owner
                    // carries a stereotype; in that case they fall through to the Object case.
                    if (args.Owner.Value?.MetaInfo.GetInfoTag(ModelTaggedValues.Stereotype) == null)
                    {
                        break;
                    }
                    goto case ModelTypes.Object;

                case ModelTypes.Object:
                    var owner = args.Object;
                    var convertedTags = false;
                    // Only extension tags whose name and base class are both TaggedValue and whose
                    // value is empty are rewritten. The list is materialised before the loop,
                    // which reassigns owner.
                    var taggedValues = owner.Tags.OfType<IntermediateTagExt>().Where(
                        x => x.Name == ModelTypes.TaggedValue && x.BaseClass == ModelTypes.TaggedValue && x.Value == "").ToList();

                    foreach (var taggedValue in taggedValues)
                    {
                        // Notes keep only the text after the last "[]", so "a[]b[]c" becomes "c".
                        // Without "[]" the text is kept, but the tag is still recreated.
                        var splitIndex = taggedValue.Notes.LastIndexOf("[]");
                        var splitValue = splitIndex < 0 ? taggedValue.Notes : taggedValue.Notes.Substring(splitIndex + 2);

                        var newTag = IntermediateTagExt.Create(taggedValue.Name, taggedValue.Value, taggedValue.Guid, taggedValue.BaseClass, splitValue, taggedValue.NoTruncate);
                        // The old tag is removed by Id and a rebuilt copy is added that keeps the
                        // name, value, guid, base class and NoTruncate.
                        owner = owner.DeleteTag(taggedValue.Id);
                        owner = owner.AddTag(newTag);
                        convertedTags = true;
                    }

                    // One modification is counted per object, however many tags changed.
                    if (convertedTags)
                    {
                        args.Modifications++;
                        View.AddObject(owner);
                    }
                    break;
            }
        }

        [MigrationMethod(
            ApplyUpToVersion = "7.3.1",
            Description = "MPMS-262: Change reference type for n-ary associations")]
        public void ChangeNAryAssociationReferenceType(MigrationArguments args)
        {
            // Only objects carrying an IsN tag, meaning anything other than IntermediateTag.Empty,
            // are treated as n-ary.
            if (!args.Object.GetTag(Constants.IsN).Equals(IntermediateTag.Empty))
            {
                // SingleOrDefault returns null when there is no such reference and throws when
                // there is more than one.
                var reference = View.GetOutReferences(args.Object.Identifier, "MM__Diagram_ET_DefUML_LinkOptions").SingleOrDefault();

                if (reference != null)
                {
                    // The GroupPath reference is added before the old one is deleted, so source
                    // and target stay linked throughout.
                    View.AddReference(reference.Source, ModelTypes.GroupPath, reference.Target);
                    View.DeleteReference(reference.Source, reference.GroupName, reference.Target);
                    args.Modifications++;
                }
            }
        }

        [MigrationMethod(
            ApplyUpToVersion = "7.3.1.1",
            Description = "LEE-585: Transform Stereotype guid in 'UM::stereotype::[stereotypeName]::guid' tagged values and remove useless")]
        public void TransformAndReduceStereotypeGuidTaggedValue(MigrationArguments args)
        {
            var io = args.Object;
            // io.Tags is evaluated once when the query is built, so reassigning io inside the loop
            // does not change which tags are visited. Matching names begin with the UM stereotype
            // prefix and end with the Guid segment.
            var itemTags = io.Tags
                .Where(it => it.Name.StartsWith(ModelTaggedValues.UM + Constants.DoubleArrowsDelimiter + ModelTypes.Stereotype + Constants.DoubleArrowsDelimiter)
                    && it.Name.EndsWith(Constants.DoubleArrowsDelimiter + ModelTaggedValues.Guid));
            foreach (var idItemTag in itemTags)
            {
                bool conversionSucceed = false;
                // The stereotype name is read from the sibling tag whose name has Name in place of
                // the Guid segment. An empty or missing name leads to the guid tag being deleted.
                var stereotypeName = io.GetTagValue(idItemTag.Name.Replace(Constants.DoubleArrowsDelimiter + ModelTaggedValues.Guid, Constants.DoubleArrowsDelimiter + ModelTypePropertyNames.Name), "");
                if (!string.IsNullOrEmpty(stereotypeName))
                {
                    // The tag value is used as an object identifier. When that object is missing
                    // or is a Model, the guid tag is deleted.
                    var idRootModel = idItemTag.Value;
                    var rootModelIO = View.GetObject(idRootModel);
                    if (rootModelIO != null && rootModelIO.MetaInfo.GetInfoTag(MigrationMetaInfoConstants.UmlType) != ModelTypes.Model)
                    {
                        var newValue = computeTransfTagValue(rootModelIO);
                        // A null key leaves the tag unchanged but still counts as success, so the
                        // tag is kept.
                        if (newValue != null)
                        {
                            io = io.AddOrUpdateTag(idItemTag.Name, newValue);
                            View.AddObject(io);
                            args.Modifications++;
                        }
                        conversionSucceed = true;
                    }
                }
                // Each deleted tag stores the object again and counts one modification.
                if (!conversionSucceed)
                {
                    io = io.DeleteTag(idItemTag.Id);
                    View.AddObject(io);
                    args.Modifications++;
                }
            }
        }

        /// <summary>
        /// Returns null unless both the stereotype guid and appliesTo properties are non-empty. The
        /// name falls back to appliesTo and the result is lowercased, so name "Block" with guid
        /// "G1" gives "{block;g1}".
        /// </summary>
        private string computeTransfTagValue(IIntermediateObject rootModelIO)
        {
            string stereotypeGuid = rootModelIO.GetPropertyValue(MigrationModelTaggedValues.StereotypeGuidProperty, MigrationModelTaggedValues.UMStereotypeTagStr, "");
            if (!string.IsNullOrEmpty(stereotypeGuid))
            {
                string appliesTo = rootModelIO.GetPropertyValue(MigrationModelTaggedValues.StereotypeAppliesToProperty, MigrationModelTaggedValues.UMStereotypeAppliestoTagStr, "");
                if (!string.IsNullOrEmpty(appliesTo))
                {
                    string stereotypeName = rootModelIO.GetPropertyValue(MigrationModelTaggedValues.StereotypeNameProperty, MigrationModelTaggedValues.UMStereotypeTagStr, "");

                    return ("{" + (string.IsNullOrEmpty(stereotypeName) ? appliesTo : stereotypeName) + ";" + stereotypeGuid + "}").ToLower();
                }
            }
            return null;
        }

        [MigrationMethod(
            ApplyUpToVersion = "7.3.1.2",
            Description = "LEE-585: Transform Stereotype guid (eaGuid->{name+appliesto})")]
        public void AddStereotypeObjectsByTransformedGuid(MigrationArguments args)
        {
            var io = args.Object;
            // Only TaggedValue objects whose BaseClass info tag is also TaggedValue are rekeyed.
            // Objects that yield no key keep their identifier.
            if (io.MetaInfo.GetInfoTag(MigrationMetaInfoConstants.UmlType) == ModelTypes.TaggedValue)
            {
                if (io.MetaInfo.GetInfoTag(ModelTaggedValues.BaseClass) == ModelTypes.TaggedValue)
                {
                    string newGuid = computeTransfTagValue(io);
                    if (newGuid != null)
                    {
                        // The current identifier is saved in MigratedFromGuid and the object is
                        // stored before ChangeObjectIdentifier receives the lowercase key as the
                        // new identifier.
                        io = io.AddOrUpdateTag(MigrationModelTaggedValues.MigratedFromGuid, io.Identifier);
                        View.AddObject(io);
                        ChangeObjectIdentifier(io.Identifier, newGuid);
                        args.Modifications++;
                    }
                }
            }
        }

    }
}
