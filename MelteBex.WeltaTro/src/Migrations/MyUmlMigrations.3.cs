/*
 * Migration steps for UML model objects: each public step receives a MigrationArguments for one
 * object and rewrites that object's tags, properties or references. Several steps build an updated
 * copy through AddOrUpdateTag, DeleteTag or AddOrUpdateProperty, store it with View.AddObject and
 * raise args.Modifications. MoveTagToProperty works through the args helpers instead. Reference
 * changes go straight through View, so View must be assigned before any step that uses it runs.
 * Private helpers parse text arguments, normalize timestamps, look for linked actions and move an
 * object to a new identifier together with its references.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Migrations;

namespace MelteBex.WeltaTro.Migrations
{
    public partial class MyUmlMigrations : IMigration
    {
        [MigrationMethod(ApplyUpToVersion = "", Description = "")]
        public void MoveTagToProperty(MigrationArguments args)
        {
            // Stays null unless the object is a Text-Element. In that case it takes the Color
            // argument parsed from the Text tag.
            var color = default(string);
            // The Type tag is dropped from every object except a Release. A Release loses it only
            // when its value is InitialVersion.
            if((args.UmlType != "Release") || (args.Object.GetTagValue("Type") == "InitialVersion")) args.DeleteTag("Type");

            switch(args.UmlType)
            {
            case "Term-Class":
                // A non-empty Stereotyp value under XRef becomes a Stereotype tag, and the old
                // property is then blanked rather than removed.
                var stereotype = args.Object.GetPropertyValue("XRef","Stereotyp");
                if(!string.IsNullOrEmpty(stereotype))
                {
                    args.SetTag("Stereotype",stereotype);
                    args.SetProperty("XRef","Stereotyp","");
                }
                break;
            case "Release":
                // Only the InitialVersion marker moves into the Release/Description property.
                // Every other Description tag value on a Release is discarded by the next line.
                if(args.Object.GetTagValue("Description") == "InitialVersion") args.SetProperty("Release","Description","InitialVersion");
                args.DeleteTag("Description");
                break;
            case "UseCase":
                // An empty Description property is removed, but a missing one is left alone. The
                // call here passes no default, so an empty result means the property exists with
                // an empty value.
                if(args.Object.GetPropertyValue("Description","Description") == "") args.RemoveProperty("Description","Description");
                break;
            case "Text-Element":
                var textArguments = GetTextArguments(args);
                // If the Text tag has no Color argument, GetValue returns null, and that null is
                // what gets written as the Text/Color property.
                color = GetValue(textArguments,"Color");
                args.SetProperty("Text","Color",color);
                break;
            case "Term-Comment":
                // The comment text moves from the Text tag into the Description property, and then
                // the tag is deleted.
                args.SetProperty("Description","Description",args.Object.GetTagValue("Text"));
                args.DeleteTag("Text");
                break;
            case "State-Terminate":
                // This compares the tag with "" exactly, so only a present but empty OwningState
                // tag triggers the property write.
                if(args.Object.GetTagValue("OwningState") == "") args.SetProperty("OwnershipRelation","OwningState","");
                args.DeleteTag("OwningState");
                // The default "" makes a missing property read as empty too. As a result, an
                // OwningState property that is empty or absent ends up removed.
                if(args.Object.GetPropertyValue("OwnershipRelation","OwningState","") == "") args.RemoveProperty("OwnershipRelation","OwningState");
                break;
            case "State-Final":
            case "State-EntryPoint":
                // Title-to-Name renaming applies only when the object's meta info allows it for
                // fUmlStatemachine. Both State-Final and State-EntryPoint fall into this case.
                if(args.Object.MetaInfo.GetInfoTag("AllowedFor") == "fUmlStatemachine")
                {
                    var title = args.Object.GetTagValue("Title");
                    if(title != null)
                    {
                        // Only titles that begin with "###" move to the Name tag. Other titles
                        // stay in Title.
                        if(title.StartsWith("###"))
                        {
                            args.SetTag("Name",title);
                            args.DeleteTag("Title");
                        }
                    }
                }
                // As with the Owner tag below, only an empty tag creates an empty relation
                // property. The tag itself is deleted either way.
                if(args.Object.GetTagValue("Container") == "") args.SetProperty("ContainmentRelation","OwningState","");
                args.DeleteTag("Container");
                if(args.Object.GetTagValue("Owner") == "") args.SetProperty("OwnershipRelation","OwningState","");
                args.DeleteTag("Owner");
                break;
            }
        }
        private Dictionary<string, string> GetTextArguments(MigrationArguments args)
        {
            // The string.Empty default keeps a missing Text tag from reaching Matches as null. In
            // that case no arguments are found.
            var value = args.Object.GetTagValue("Text",string.Empty);
            var matches = pap.Matches(value);
            // Each match supplies its group 1 as the key and its group 2 as the value.
            // ToDictionary throws ArgumentException when two matches share the same key.
            var tagValues = matches.Select((Match x) => new { tag = x.Groups[1].Value, arg = x.Groups[2].Value }).ToDictionary(x => x.tag, x => x.arg);
            return tagValues;
        }

        /// <summary>
        /// Returns the stored value when the key exists and defaultValue otherwise, which is null
        /// unless a caller passes one.
        /// </summary>
        private string GetValue(Dictionary<string, string> values, string key, string defaultValue = null)
        {
            string value;
            if(values.TryGetValue(key,out value))
            {
                return value;
            }
            else
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// Backed by paq. No step in this part of the class reads it.
        /// </summary>
        public IIntermediateRepository Repository
        {
            get { return paq; }
            set { paq = value; }
        }

        /// <summary>
        /// Every step and helper that reads or writes the model goes through this property, backed
        /// by par. If it is unassigned, those calls throw NullReferenceException.
        /// </summary>
        public IModelView View
        {
            get { return par; }
            set { par = value; }
        }

        /// <summary>
        /// Moves an object to a new identifier. It adds a clone under newIdentifier, copies the
        /// owner, rewires every reference listed for the old identifier, and finally deletes the
        /// old object.
        /// </summary>
        private void ReplaceIdentifier(Identifier oldIdentifier, Identifier newIdentifier)
        {
            var originalObj = View.GetObject(oldIdentifier);

            // Recreate
            var clone = originalObj.WithIdentifier(newIdentifier);
            // The clone has to be in the view before references are pointed at newIdentifier.
            View.AddObject(clone);
            View.SetOwner(newIdentifier, View.GetOwner(oldIdentifier));

            // Both reference lists are copied with ToList before anything changes, so the
            // references added below are not picked up again while looping.
            var OutRefsList = View.GetOutReferences(oldIdentifier).ToList();
            var InRefsList = View.GetInReferences(oldIdentifier).ToList();

            // Restore References
            foreach(var reference in InRefsList)
            {
                // An incoming reference is re-added with its target switched to the new
                // identifier. The old one is deleted only when it lacks the OwnedReference
                // constraint.
                View.AddReference(reference.Source,reference.GroupName,((reference.Target == oldIdentifier)?newIdentifier:reference.Target));
                if((reference.Constraints & IntermediateReferenceConstraints.OwnedReference) == 0)
                {
                    View.DeleteReference(reference.Source,reference.GroupName,reference.Target);
                }
            }
            foreach(var reference in OutRefsList)
            {
                // An outgoing reference is re-added from the new identifier. A self-reference,
                // whose target is the old identifier, is redirected to the new one.
                View.AddReference(newIdentifier,reference.GroupName,((reference.Target == oldIdentifier)?newIdentifier:reference.Target));
                View.DeleteReference(reference.Source,reference.GroupName,reference.Target);
            }
            // Delete old
            var deletedObjects = View.DeleteObject(oldIdentifier);
        }

        /// <summary>
        /// Scans the object's Affected references and returns true at the first target whose
        /// Contents/Action property equals actionName. Targets missing from the view are skipped.
        /// </summary>
        private bool HasAffectedAction(Identifier identifier, string actionName)
        {
            var references = View.GetOutReferences(identifier,"Affected");
            foreach(var reference in references)
            {
                var action = View.GetObject(reference.Target);
                if(action != null && action.GetPropertyValue("Contents","Action","") == actionName)
                {
                    return true;
                }
            }
            return false;
        }

        [MigrationMethod(ApplyUpToVersion = "10.0", Description = "LEE-2184 OwningRegion of States is not written correctly")]
        public void OwningRegionTaggedValue(MigrationArguments args)
        {
            var obj = args.Object;
            var tagValueOwningRegion = obj.GetTagValue("OwningRegion","");
            if(string.IsNullOrEmpty(tagValueOwningRegion))
            {
                return;
            }
            // Example: "R1:10,S2;R3" splits on ';' and ',' into R1:10, S2 and R3. The S entry is
            // dropped and R1:10 is cut at the colon, which joins to "R1;R3".
            var split = tagValueOwningRegion.Split(new string[] {";", ","}, StringSplitOptions.RemoveEmptyEntries);
            var filterWaypointCoord = split.Where(x => !x.StartsWith("S", StringComparison.InvariantCulture));
            var cutWaypointCoord = filterWaypointCoord.Select(x => ((x.Contains(":")) ? x.Substring(0,x.IndexOf(":",StringComparison.InvariantCulture)) : x));
            var newTagValueOwningRegion = string.Join(";",cutWaypointCoord);

            // A value made only of ';'-separated entries, none starting with S and none containing
            // a colon, joins back to itself and is left untouched. Commas alone are enough to
            // count as a change.
            if(newTagValueOwningRegion != tagValueOwningRegion)
            {
                if(!string.IsNullOrEmpty(newTagValueOwningRegion))
                {
                    obj = obj.AddOrUpdateTag("OwningRegion", newTagValueOwningRegion);
                }
                else
                {
                    // When every entry was filtered out, the tag is deleted instead of being
                    // stored empty.
                    obj = obj.DeleteTag("OwningRegion");
                }

                View.AddObject(obj);
                args.Modifications++;
            }
        }

        [MigrationMethod(ApplyUpToVersion = "10.0", Description = "LEE-2261 Association Classes not written correctly")]
        public void AssociationClassesAddStrongRef(MigrationArguments args)
        {
            var obj = args.Object;
            // Each OwnedMemberRef tag value is treated as the identifier of another object in the
            // view.
            var tagValueOwnedAssociation = obj.GetTags("OwnedMemberRef");

            foreach (var tag in tagValueOwnedAssociation)
            {
                if(View.GetObject(tag.Value) == null)
                {
                    // OwnedMemberRef not found
                    continue;
                }
                // A SubReference is added only if none already points at that target, so running
                // the step again adds nothing new.
                if(!(View.GetOutReferences(obj.Identifier, "SubReference").Any(
                              x => x.Target == tag.Value)))
                {
                    View.AddReference(obj.Identifier, "SubReference", tag.Value);
                    args.Modifications++;
                }
            }
        }

        [MigrationMethod(ApplyUpToVersion = "10.0", Description = "Date format in tagged values.")]
        public void DatesInTaggedValues(MigrationArguments args)
        {
            var obj = args.Object;
            // pas holds the names of the tags to normalize. Each non-empty one is rewritten
            // through NormalizeDateTime.
            var datetimeTags = pas;
            for (int i = 0; i < datetimeTags.Length; i++)
            {
                var tag = datetimeTags[i];
                var tagValue = obj.GetTagValue(tag, "");

                if (string.IsNullOrEmpty(tagValue))
                {
                    continue;
                }

                // A value that cannot be parsed is kept: NormalizeDateTime returns it unchanged.
                obj = obj.AddOrUpdateTag(tag, NormalizeDateTime(tagValue));
            }

            // The object is written back and counted once, no matter how many of its tags were
            // rewritten.
            if(obj != args.Object)
            {
                View.AddObject(obj);
                args.Modifications++;
            }
        }

        [MigrationMethod(ApplyUpToVersion = "10.0", Description = "LEE-2359 Tags for model documentation")]
        public void AddTagsForModelDocumentation(MigrationArguments args)
        {
            var obj = args.Object;
            if(args.UmlType == "Requirement" && obj.MetaInfo.GetInfoTag("AllowedFor") == "fUmlRequirement")
            {
                var verificationStatus = obj.GetTagValue("VerificationStatus","");
                if(string.IsNullOrEmpty(verificationStatus))
                {
                    // Only the first Owned reference is checked. If its target is a Component or
                    // Node, an empty VerificationStatus becomes Completed.
                    var ownedReference = View.GetOutReferences(obj.Identifier, "Owned").FirstOrDefault();
                    if(ownedReference != null)
                    {
                        var structure = View.GetObject(ownedReference.Target);
                        if(structure != null)
                        {
                            var metaType = structure.MetaInfo.GetInfoTag("umlMetaType");
                            if(metaType == "Component" || metaType == "Node")
                            {
                                obj = obj.AddOrUpdateTag("VerificationStatus","Completed");
                                View.AddObject(obj);
                                args.Modifications++;
                            }
                        }
                    }
                }
            }
        }

        [MigrationMethod(ApplyUpToVersion = "10.0", Description = "LEE-2454 Fix True visibility")]
        public void FixTrueVisibility(MigrationArguments args)
        {
            var obj = args.Object;
            if(args.UmlType == "Presentation-VisibilityKind")
            {
                var value = obj.GetPropertyValue("Visibility","Kind","");
                // The match is case-insensitive, so "true" and "TRUE" are also replaced with
                // VK_PUBLIC.
                if(string.Compare(value, "True", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    obj = obj.AddOrUpdateProperty("Visibility","Kind","VK_PUBLIC");
                    View.AddObject(obj);
                    args.Modifications++;
                }
            }
        }

        private static string NormalizeDateTime(string text)
        {
            DateTime value;
            // The compact format is tried first, with AssumeUniversal and the current culture.
            // Otherwise any invariant-culture date is accepted with AdjustToUniversal, and text
            // neither parser reads is returned as given.
            if(DateTime.TryParseExact(text,"yyyyMMddTHHmmssZ",null,System.Globalization.DateTimeStyles.AssumeUniversal,out value))
            {
            }
            else if(DateTime.TryParse(text,System.Globalization.CultureInfo.InvariantCulture,System.Globalization.DateTimeStyles.AdjustToUniversal,out value))
            {
            }
            else
            {
                return text;
            }

            // ToUniversalTime puts both branches' results into UTC before they are formatted back
            // into the compact pattern that the first parse expects.
            return value.ToUniversalTime().ToString("yyyyMMddTHHmmssZ");
        }

        [MigrationMethod(ApplyUpToVersion = "10.0", Description = "LEE-2577 Add integral links for diagram features")]
        public void AddIntegralLinksForDiagramFeatures(MigrationArguments args)
        {
            var obj = args.Object;
            if(args.UmlType == "Diagram-Activity")
            {
                // The owned identifiers are copied to a list before references are added in the
                // loop.
                foreach(var ownedId in View.GetOwned(obj.Identifier).ToList())
                {
                    var owned = View.GetObject(ownedId);
                    var ownedInfoTag = owned.MetaInfo.GetInfoTag("umlMetaType");
                    if(ownedInfoTag != "ActionForkerForBranch" && ownedInfoTag != "ActionNodeBranch")
                        continue;

                    // Each owned ActionForkerForBranch or ActionNodeBranch gets an IntegralFeature
                    // reference to the diagram. Every link added counts as one modification.
                    View.AddReference(ownedId.Id, "IntegralFeature", obj.Identifier);
                    args.Modifications++;
                }
            }
        }

        [MigrationMethod(ApplyUpToVersion = "10.0", Description = "LEE-2591 Stereotypes as integral features")]
        public void ChangeStereotypesToIntegralFeatures(MigrationArguments args)
        {
            var obj = args.Object;
            if(args.UmlType == "Text-ElementStereotype")
            {
                // Only incoming references in the Text-ElementStereotype group are collected, and
                // the list is taken before any of them changes.
                var inReferences = View.GetInReferences(obj.Identifier, "Text-ElementStereotype").ToList();
                foreach(var reference in inReferences)
                {
                    // Each reference is deleted and then added again with the same source, group
                    // and target. Each pair counts as one modification.
                    View.DeleteReference(reference.Source,reference.GroupName,reference.Target);
                    View.AddReference(reference.Source, reference.GroupName, reference.Target);
                    args.Modifications++;
                }
            }
        }
    }
}
