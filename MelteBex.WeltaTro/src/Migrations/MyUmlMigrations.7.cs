/*
 * Migration steps that each receive one model object through MigrationArguments and check its meta
 * tags, model tags or references in View. When a rule applies, the step stores a rewritten object
 * with View.AddObject and increments args.Modifications. Each tag edit returns an object that is
 * assigned back, so the stored object is the last one returned. The steps link associations to
 * comments, trim parameter and custom-property strings, drop a requirement status tag, rename tags
 * to qualified names and move the UmlType meta tag to ModelObjectType. Several steps select
 * objects by ModelObjectType or ElementTypeBase, the two meta tags UpdateToNewMetaDataTypes fills
 * in.
 */
using System;
using System.Text.RegularExpressions;
using System.Linq;
using System.Collections.Generic;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;

namespace MelteBex.WeltaTro.Migrations
{
    public partial class MyUmlMigrations: IMigration
    {
        /// <summary>
        /// Group 1 takes leading digits, group 2 one space or "&amp;nbsp;", and group 3 the rest of
        /// the line.
        /// </summary>
        private static Regex numberedTextRegex = new Regex("(\\d+)( |&nbsp;)(.*)");

        private static string[] groupKindKeywords = new[]{ "optional", "or", "xor"};

        [MigrationMethod(ApplyUpToVersion = "9.2", Description = "Update PData4 to CommentLink")]
        public void UpdatePData4CommentLinks(MigrationArguments args)
        {
            var im = args.Object;
            // Only association objects are handled; any other object is left as it is.
            if (im.MetaInfo.GetInfoTag(Constants.MetaTags.ModelObjectType) == Constants.ModelObjectTypes.Association)
            {
                var pdata = im.GetTag(Constants.ModelTags.PathMapData4);
                if (!string.IsNullOrEmpty(pdata?.Value))
                {
                    var idTag = im.GetTag(Constants.ModelTags.PathMapData3);
                    // This step runs only when PathMapData4 has a value and PathMapData3 is
                    // missing or empty, so an existing link is never overwritten.
                    if (string.IsNullOrEmpty(idTag?.Value))
                    {
                        // Follows PtcsCommentAnnotatedElementAssociation in-references to their
                        // sources, then their PtcsCommentAssociation out-references to the
                        // targets, and takes the first target. If no target is found, annotation
                        // is null and nothing is written.
                        var annotation = View.GetInReferences(im.Identifier, "PtcsCommentAnnotatedElementAssociation").SelectMany(annotatedRef => View.GetOutReferences(annotatedRef.Source, "PtcsCommentAssociation")).Select(commentRef => View.GetObject(commentRef.Target)).FirstOrDefault();
                        if (annotation != null)
                        {
                            // The comment's identifier is stored as text in PathMapData3.
                            im = im.AddOrUpdateTag(Constants.ModelTags.PathMapData3, annotation.Identifier.ToString());
                            View.AddObject(im);
                            args.Modifications++;
                        }
                    }
                }
            }
        }
        
        [MigrationMethod(ApplyUpToVersion = "9.2.2", Description = "LEE-1950 Redundant direction of pins")]
        public void RedundantDirectionOfPins(MigrationArguments args)
        {
            var o = args.Object;
            // Only these five UML types are rewritten; any other type falls through without a
            // write.
            switch (args.UmlType)
            {
                case Constants.UMLTypes.BehavioralFeature:
                case Constants.UMLTypes.Operation:
                case Constants.UMLTypes.Activity:
                case Constants.UMLTypes.OpaqueBehavior:
                case Constants.UMLTypes.Interaction:
                    var joined = o.GetTagValue(Constants.ModelTags.Parameters,"");
                    // Both ";" and "§" count as separators; each stays at the end of its entry, so
                    // joining with nothing keeps the separators between parameters.
                    var split = Regex.Split(joined, "(?<=[;§])");
                    var parameters = split.Where(i => !string.IsNullOrEmpty(i)).Select(i =>
                    {
                        // Greedy group 1 runs to the last point where the text ends in "in" or
                        // "out", and group 2 is the whitespace after it, which is dropped. For "p
                        // out  x;", group 1 is "p out" and group 3 is "x;", giving "p outx;".
                        var match = Regex.Match(i, "(.*)(?<=out|in)(\\s*)(.*)");
                        var items = match.Groups;
                        // Values.Skip(1) is group 1 and Skip(3) is group 3. If the entry has no
                        // "in" or "out", it does not match and is kept as it is.
                        if (!match.Success)
                        {
                            return i;
                        }
                        return $"{items.Values.Skip(1).First().Value}{items.Values.Skip(3).First().Value}";
                    });
                    var t = string.Join("", parameters);
                    // An empty result removes the Parameters tag instead of storing an empty
                    // value.
                    if (!string.IsNullOrEmpty(t))
                    {
                        o = o.AddOrUpdateTag(Constants.ModelTags.Parameters, t);
                    }
                    else
                    {
                        o = o.DeleteTag(Constants.ModelTags.Parameters);
                    }

                    // The object is stored and counted for every matching type, even when the
                    // parameters text is unchanged.
                    View.AddObject(o);
                    args.Modifications++;
                    break;
            }
        }

        [MigrationMethod(ApplyUpToVersion = "9.2.2", Description = "LEE-2093 Custom property default value handling")]
        public void CustomPropertyDefaultValueHandling(MigrationArguments args)
        {
            var im = args.Object;
            var all = im.GetTagValue(Constants.ModelTags.CustomPropertyDefaults, "");
            if (string.IsNullOrEmpty(all))
            {
                return;
            }
            // This is the same split as for parameters: each entry keeps its trailing ";" or "§".
            var split = Regex.Split(all, "(?<=[;§])");
            var customs = split.Where(i => !string.IsNullOrEmpty(i)).Select(i =>
            {
                // This pattern has two capture groups, taken as Skip(1) and Skip(2). Entries
                // without a comma do not match and become empty.
                var items = Regex.Match(i, "(.*)(?<=,)(.*)").Groups;
                // For "a,1;b;", the entries are "a,1;" and "b;". The first matches with groups
                // "a," and "1;" and is rebuilt unchanged, and the second becomes empty, so t is
                // "a,1;".
                return $"{items.Values.Skip(1).First().Value}{items.Values.Skip(2).First().Value}";
            });
            var t = string.Join("", customs);
            // The object is written only when some entry changed or was dropped.
            if (t != all)
            {
                if (!string.IsNullOrEmpty(t))
                {
                    im = im.AddOrUpdateTag(Constants.ModelTags.CustomPropertyDefaults, t);
                }
                else
                {
                    im = im.DeleteTag(Constants.ModelTags.CustomPropertyDefaults);
                }

                View.AddObject(im);
                args.Modifications++;
            }
        }

        [MigrationMethod(ApplyUpToVersion = "9.2.3", Description = "CB-263 Status of requirements")]
        public void StatusOfRequirements(MigrationArguments args)
        {
            var o = args.Object;
            var s = o.MetaInfo.GetInfoTag(Constants.MetaTags.ElementTypeBase);
            if (s != MdmType.Requirement)
            {
                return;
            }
            var op = o.MetaInfo.GetInfoTag(Constants.MetaTags.ModelObjectType);
            // Only objects with base type Requirement and model object type BehavioralFeature lose
            // the SysMLRequirementState tag.
            if (op != Constants.ModelObjectTypes.BehavioralFeature)
            {
                return;
            }
            o = o.DeleteTag(Constants.ModelTags.SysMLRequirementState);

            // The object is stored and counted even if the tag was not there.
            View.AddObject(o);
            args.Modifications++;
        }


        [MigrationMethod(ApplyUpToVersion = "999.0.0", Description = "Update model to use current tagged value map")]
        public void UpdateModelToUseCurrentTaggedValueMap(MigrationArguments args)
        {
            var hasAdditions = false;
            var im = args.Object;
            // Falls back to the ProfileUri meta tag when TaggedValues is absent, then to an empty
            // string.
            var taggedValuesString = im.GetTagValue(Constants.ModelTags.TaggedValues, im.MetaInfo.GetInfoTag(Constants.MetaTags.ProfileUri)) ?? "";
            // The candidates for GetQualifiedName start as the identifiers of objects reached over
            // Element2PM out-references that still exist in View.
            var pmBackMaps = View.GetOutReferences(im.Identifier, Constants.RelationTypes.Element2PM).Select(ior => ior.Target).Select(View.GetObject).Where(ii => ii != null).Select(ii => ii.Identifier.ToString()).ToList();
            if (taggedValuesString.Contains(Constants.Profiles.EAAssemblyLink))
            {
                // When the string mentions EAAssemblyLink, the whole string becomes one more
                // candidate.
                pmBackMaps.Add(taggedValuesString);
            }
            // Names of the object's EA-profile tags are added as candidates too.
            pmBackMaps.AddRange(im.Tags.Where(ti => ti.ProfileName == MetaInfoConstantsInternal.Profiles.EAProfile.Uri).Select(ti => ti.Name));
            // The loop reads the tags of the original args.Object while im collects the edits.
            foreach (var tag in args.Object.Tags.OfType<IntermediateTagExt>())
            {
                var qualifiedName = TaggedValueGuidPrefix.GetQualifiedName(tag.Id, tag.Name, pmBackMaps);
                if (qualifiedName != null && qualifiedName != tag.Name)
                {
                    // The replacement copies value, guid, base class, notes and NoTruncate and
                    // changes only the name; the old tag is removed by id first.
                    var newTag = IntermediateTagExt.Create(qualifiedName, tag.Value, tag.Guid, tag.BaseClass, tag.Notes, tag.NoTruncate);
                    im = im.DeleteTag(tag.Id).AddTag(newTag);
                    hasAdditions = true;
                }
            }
            // The object is stored only when at least one tag was renamed.
            if (hasAdditions)
            {
                View.AddObject(im);
                args.Modifications++;
            }
        }


        [MigrationMethod(ApplyUpToVersion = "999.0.0", Priority = MigrationPriority.High, Description = "Moves the metadata UmlType into the new ModeObjectType")]
        public void UpdateToNewMetaDataTypes(MigrationArguments args)
        {
            var o = args.Object;
            var oldTag = o.MetaInfo.GetInfoTag(Constants.MetaTags.UmlType);
            // Objects without the UmlType meta tag are skipped, so a second run finds nothing to
            // move.
            if (oldTag != null)
            {
                var mb = o.MetaInfo.ToBuilder();
                mb.AddOrUpdateInfoTag(Constants.MetaTags.ModelObjectType, oldTag); // Add new tag
                // ElementTypeBase becomes Property for every moved object, whatever its UmlType
                // was.
                mb.AddOrUpdateInfoTag(Constants.MetaTags.ElementTypeBase, Constants.MdmTypes.Property);
                mb.Remove(Constants.MetaTags.UmlType); // Remove old tag
                // The new object keeps the identifier, property bag and tags, and takes only the
                // rebuilt meta info.
                var nImm = new IntermediateObject(mb.ToMetaInfo(), o.Identifier, o.PropertyBag.ToArray(), o.Tags.ToArray());
                View.AddObject(nImm);
                args.Modifications++;
            }
        }
    }
}
