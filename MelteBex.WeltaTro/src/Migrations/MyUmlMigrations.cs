/*
 * Rewrites intermediate model objects during a migration run, one object per call through
 * MigrationArguments. One migration method stamps ModifiedOn and Migrations tags on a fixed set of
 * object identifiers. The other dispatches on args.UmlType to helpers that move text-encoded
 * values out of properties into references, then remove or blank the source property. Some cases
 * edit references directly through View and count the change in args.Modifications. Others replace
 * args.Object with a rebuilt IntermediateObject, so later steps in the same call read the
 * replacement.
 */
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;

namespace MelteBex.WeltaTro.Migrations
{
    public partial class MyUmlMigrations : IMigration
    {
        private IIntermediateRepository repository;
        private IModelView modelView;

        /// <summary>
        /// Replaces Template Parameter Substitions GUIDS that were not valid.
        /// </summary>
        [MigrationMethod(ApplyUpToVersion = "7.2.0", Description = "UMint-1046 Fixed Template Parameters")]
        public void RemoveTemplateParameterSubstitions(MigrationArguments args)
        {
            // Matching is an exact, case-sensitive string comparison on the identifier, so an id
            // listed in one letter case does not match the same id written in another case;
            // identifiers not listed leave the object unchanged.
            switch (args.Object.Identifier.Id)
            {
                case "{6f9a77ee-a0cf-44a4-b745-db955bc3cd18}":
                case "{9D140C85-008A-4E96-814C-302E2CC0D77D}":
                    args.SetTag("ModifiedOn", "2025-08-13T11:15:29.2787198Z");
                    args.SetTag("Migrations", "1046");
                    break;

                case "{b2D9A9C1-F554-4887-9AE7-6EC7176245B4}":
                case "{4d897f71-0b46-46f6-a6c8-e6d2f3230c0d}":
                case "{DF7DAD13-E459-48CC-A72B-C064E9BBAE40}":
                case "{5cd0efe4-bcb9-4487-9068-fc711fdb763b}":
                    // Unlike the groups before it, this group writes a comma-separated list of two
                    // entries to the Migrations tag.
                    args.SetTag("ModifiedOn", "2025-08-13T06:33:36.5861589Z");
                    args.SetTag("Migrations", "1044,1046");
                    break;

                case "{E2331DE2-1D63-45E9-8E20-A5135E889180}":
                case "{02bfbbbd-a284-4d59-8ce4-750ad85b612e}":
                case "{F54A99EB-0A96-4CE8-BD35-A423D630F712}":
                    args.SetTag("ModifiedOn", "2025-08-13T06:33:36.5861589Z");
                    args.SetTag("Migrations", "1046");
                    break;

                case "{0CEC2243-7C76-42AC-A0CE-6A3F46E76B49}":
                    args.SetTag("ModifiedOn", "2025-08-12T21:22:34.9986211Z");
                    args.SetTag("Migrations", "1046");
                    break;

                case "{AA9DF09E-790A-4541-8648-1EB3DBA8850C}":
                    args.SetTag("ModifiedOn", "2024-04-29T10:18:43.6426157Z");
                    args.SetTag("Migrations", "1046");
                    break;

                case "{81dd8147-c4b8-4eb6-9c2c-a6818d2a0db1}":
                    args.SetTag("ModifiedOn", "2025-08-13T06:40:57.9514161Z");
                    args.SetTag("Migrations", "1044,1046");
                    break;
            }
        }

        /// <summary>
        /// Replaces myUml metamodel from MelteBex.MyUml to MelteBex.DataModels.MyUml
        /// </summary>
        [MigrationMethod(ApplyUpToVersion = "", Description = "LEE-2399 Heavy changes of MyUml")]
        public void MyUmlChanges(MigrationArguments args)
        {
            // Each UmlType runs at most one case; types not listed skip the switch entirely, and
            // only Activity gets further handling after it.
            switch (args.UmlType)
            {
                case "AttributeDefinitionProperties":
                case "Constraints":
                case "OpaqueCode":
                    // The old and new names are the same here, so only the storage form changes,
                    // from a Text property to value links.
                    ConvertKeyValueSeparated(args, "Properties", "Properties", true);
                    break;

                case "ChoiceState":
                    ConvertKeyValueSeparated(args, "Targets", "Targets", false);
                    break;

                case "Property":
                case "ExternalEnum":
                    ConvertKeyValueSeparated(args, "SourceFile", "SourceFile", false);
                    break;

                case "DataTypeDocument":
                    ConvertSignature(args);
                    // The Signature tag is read only after ConvertSignature has run. Modifiers
                    // gets "Delete" only when the tag still equals "MelteBex.MyUml".
                    if (args.Object.MetaInfo.GetInfoTag("Signature") == "MelteBex.MyUml")
                    {
                        args.SetProperty("Modifiers", "Name", "Delete");
                    }

                    break;

                case "CodeBehind":
                case "InterfaceRealization":
                case "AttributeAssignment":
                    // For these types the Type value becomes links in the Type group, and the
                    // property is blanked rather than removed.
                    ConvertTypeToLinks(args);
                    break;

                case "ExternalPackage":
                    // ExternalPackage goes through AddSourceLinks rather than the value-link
                    // helpers used by the other cases.
                    ConvertSourcesToLinks(args);
                    break;

                case "StateMap":
                    // Each call reads the old Text property and writes links under the new group
                    // name, so ResultCode becomes BodyCode and ResultConstraint becomes
                    // BodyConstraint.
                    ConvertKeyValueSeparated(args, "ResultCode", "BodyCode", true);
                    ConvertKeyValueSeparated(args, "ResultConstraint", "BodyConstraint", true);
                    break;

                case "Transition":
                    ConvertTransition(args);
                    break;

                case "Include":
                    ConvertTypesToLinks(args);
                    break;

                case "AssociationEnd":
                case "Operation":
                case "Template":
                case "ExternalClass":
                case "EnumLabel":
                case "Artifact":
                    ConvertTargetsToLinks(args);
                    break;

                case "CompositeState":
                case "EnumLiteral":
                case "Activity":
                case "Area":
                case "Generated":
                    ConvertTargetsToLinks(args);
                    // Runs after ConvertTargetsToLinks, so these types get both target links and
                    // Super links; Activity also reaches the block after the switch.
                    ConvertKeyValueSeparated(args, "Super", "Super", true);
                    break;

                case "ExternalDataType":
                case "PseudoStateKindChoice":
                {
                    // Only the first ReferencedFile reference is moved to the ChildPackage group;
                    // any further ones stay, and Modifications rises only when one was found.
                    IntermediateReference referencedFile = View.GetOutReferences(args.Object.Identifier, "ReferencedFile").FirstOrDefault();
                    if (referencedFile is not null)
                    {
                        View.DeleteReference(referencedFile.Source, referencedFile.GroupName, referencedFile.Target);
                        View.AddReference(args.Object.Identifier, "ChildPackage", referencedFile.Target);
                        args.Modifications++;
                    }

                    break;
                }

                case "Parameter":
                {
                    // Same pattern as above: the first Type reference is deleted and re-added from
                    // this object under Typeclass, counted only if it existed.
                    IntermediateReference type = View.GetOutReferences(args.Object.Identifier, "Type").FirstOrDefault();
                    if (type is not null)
                    {
                        View.DeleteReference(type.Source, type.GroupName, type.Target);
                        View.AddReference(args.Object.Identifier, "Typeclass", type.Target);
                        args.Modifications++;
                    }

                    break;
                }

                case "MessageEvt":
                    ConvertSourceToLink(args);
                    break;

                case "PseudoStateKindTerminate":
                    // The Forward text is moved into links named GuardCode.
                    ConvertKeyValueSeparated(args, "Forward", "GuardCode", true);
                    break;

                case "TemplateBinding":
                    // Fills Text only when it is missing or empty, so an existing value is kept.
                    if (string.IsNullOrEmpty(args.Object.GetPropertyValue("Text", "Name", "")))
                    {
                        args.SetProperty("Text", "Name", "{Bodycode}");
                    }

                    break;

                case "Change":
                    // Rebuilds the object with every property named On dropped and everything else
                    // carried over; Modifications is not incremented for this change.
                    args.Object = new IntermediateObject(args.Object.MetaInfo, args.Object.Identifier, args.Object.PropertyBag.Where(property => property.Name != "On").ToArray(), args.Object.Tags.ToArray());
                    break;

                case "Namespace":
                {
                    // ReferenceEquals compares the Type instance, not its value, so only owned
                    // objects whose type is the very MetaInfo.Namespace object are picked.
                    IEnumerable<IIntermediateObject> ownedNamespaces = View.GetOwned(args.Object.Identifier).Select(View.GetObject).Where<IIntermediateObject>((ownedObject) => object.ReferenceEquals(ownedObject.MetaInfo.Type, MetaInfo.Namespace));
                    foreach (IIntermediateObject ownedNamespace in ownedNamespaces)
                    {
                        View.AddReference(args.Object.Identifier, "CompositeState", ownedNamespace.Identifier);
                    }

                    // Counted once per Namespace object, even when no owned namespaces were found
                    // and no reference was added.
                    args.Modifications++;
                    break;
                }
            }

            if (args.UmlType == "Activity")
            {
                // Reads the MetaInfo as it stands after the switch. When the Classifier tag equals
                // CompositeState, the object is rebuilt with a DocumentedType meta tag and the
                // method returns, so the three property defaults below are skipped.
                if (args.Object.MetaInfo.GetInfoTag("Classifier") == "CompositeState")
                {
                    args.Object = new IntermediateObject(args.Object.MetaInfo.WithMetaTag("DocumentedType", "CompositeState"), args.Object.Identifier, args.Object.PropertyBag.ToArray(), args.Object.Tags.ToArray());
                    return;
                }

                // Each of the following three properties is set only when it is missing or empty.
                if (string.IsNullOrEmpty(args.Object.GetPropertyValue("Import", "Name", "")))
                {
                    args.SetProperty("Import", "Name", "import ");
                }

                if (string.IsNullOrEmpty(args.Object.GetPropertyValue("Feature", "Name", "")))
                {
                    args.SetProperty("Feature", "Name", "Delete");
                }

                if (string.IsNullOrEmpty(args.Object.GetPropertyValue("Element", "Name", "")))
                {
                    args.SetProperty("Element", "Name", "Delete");
                }
            }
        }

        /// <summary>
        /// Converts multiple key-value-separated pairs in one attribute to MultipleAttributes
        /// </summary>
        private void ConvertKeyValueSeparated(MigrationArguments args, string oldName, string newName, bool ignoreIfNull = true)
        {
            // The value is read before the property is removed, and the property is removed
            // whether or not the value was empty.
            string value = args.Object.GetPropertyValue(oldName, "Text", "");
            AddValueLinks(args.Object.Identifier, value, newName, ignoreIfNull, MetaInfoMark.CreatedByConversion);
            args.RemoveProperty(oldName, "Text");
        }

        /// <summary>
        /// Adds a new ChildElementValueLink reference between an object
        /// and the target given in the "Source" property. Removes the "Source" property afterwards.
        /// </summary>
        private void ConvertSourceToLink(MigrationArguments args)
        {
            // Reads Source/Source with an empty default and passes it on with ignoreIfNull false,
            // so even an empty value reaches AddValueLink before the property is removed.
            string source = args.Object.GetPropertyValue("Source", "Source", "");
            AddValueLink(args.Object.Identifier, source, "Source", false);
            args.RemoveProperty("Source", "Source");
        }

        /// <summary>
        /// Adds a new ChildElementValueLink reference between an object and the targets 
        /// given in the comma-seperated string in the "Type" property
        /// </summary>
        private void ConvertTypeToLinks(MigrationArguments args)
        {
            // Reads Type/MultiplicityRangeLower and afterwards sets it to an empty string instead
            // of removing it, so the property itself stays on the object.
            string type = args.Object.GetPropertyValue("Type", "MultiplicityRangeLower", "");
            AddValueLinks(args.Object.Identifier, type, "Type", false, MetaInfoMark.CreatedByConversion);
            args.SetProperty("Type", "MultiplicityRangeLower", "");
        }

        /// <summary>
        /// Splits the Types/Values string on commas and converts each piece under its own numbered
        /// group. For example, "A,B" gives group Types0 for A and Types1 for B, while an empty
        /// string still yields one empty piece under Types0.
        /// </summary>
        private void ConvertTypesToLinks(MigrationArguments args)
        {
            string types = args.Object.GetPropertyValue("Types", "Values", "");
            int index = 0;
            foreach (string type in types.Split(','))
            {
                // index++ yields the current value before incrementing, so numbering starts at
                // zero and rises by one per piece.
                AddValueLinks(args.Object.Identifier, type, "Types" + index++.ToInvariantString(), false, MetaInfoMark.CreatedByConversion);
            }

            args.RemoveProperty("Types", "Values");
        }

        private void ConvertTargetsToLinks(MigrationArguments args)
        {
            // Links are marked Incoming only when the TransitionAttachmentStyle tag equals
            // Incoming; otherwise they carry no mark.
            MetaInfoMark mark = args.Object.MetaInfo.GetInfoTag("TransitionAttachmentStyle") == "Incoming" ? MetaInfoMark.Incoming : MetaInfoMark.None;
            string targets = args.Object.GetPropertyValue("OCLGuardSourceTargetToBeProcessed", "Values", "");
            string choiceOutTransitions = args.Object.GetPropertyValue("ChoiceOutTransition", "Values", "");
            // ChoiceOutTransition links are added before Target links; both use ignoreIfNull true
            // and the same mark.
            AddValueLinks(args.Object.Identifier, choiceOutTransitions, "ChoiceOutTransition", true, mark);
            AddValueLinks(args.Object.Identifier, targets, "Target", true, mark);
            args.RemoveProperty("OCLGuardSourceTargetToBeProcessed", "Values");
            args.RemoveProperty("ChoiceOutTransition", "Values");
        }

        /// <summary>
        /// Sources and Source are read from their Values properties and converted with
        /// AddSourceLinks, then both properties are removed.
        /// </summary>
        private void ConvertSourcesToLinks(MigrationArguments args)
        {
            string sources = args.Object.GetPropertyValue("Sources", "Values", "");
            string source = args.Object.GetPropertyValue("Source", "Values", "");
            AddSourceLinks(args.Object.Identifier, sources, "Sources", true);
            AddSourceLinks(args.Object.Identifier, source, "Source", true);
            args.RemoveProperty("Sources", "Values");
            args.RemoveProperty("Source", "Values");
        }
    }
}
