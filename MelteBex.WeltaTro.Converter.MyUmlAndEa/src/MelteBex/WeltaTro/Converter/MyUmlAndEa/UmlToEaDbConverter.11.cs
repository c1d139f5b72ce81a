/*
 * Lazily yields synthetic objects, each with two references, for elements that the owner's
 * lifelines lead to indirectly but that no lifeline of the owner represents directly. The owner's
 * lifelines give their "represents" targets. The references into those targets give source
 * elements. Each source's single non-"_reference" out-reference gives a candidate owner. Meta tags
 * and reference checks then filter the candidates. Nothing runs until the result is enumerated,
 * and each enumeration queries SourceRepository afresh.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelteBex.Common;
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.BaseDataTypes;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion;
using MelteBex.WeltaTro.Converters;
using MelteBex.WeltaTro.Extensions;
using MelteBex.WeltaTro.ModelTyping.EAUtils;
using Microsoft.Extensions.Logging;

#pragma warning disable RCS1118, S1125, S3776, S1192, RCS1046, RCS1130, S3885, CA1873
namespace MelteBex.WeltaTro.Converter.MyUmlAndEa
{
    public partial class UmlToEaDbConverter : UmlTypeConverter<ToEaDBConversionData>
    {
        private IEnumerable<IIntermediateElement> GetAssignmentDataEnumerable(IIntermediateObject owner, string elementKind)
        {
            // Kinds listed in DiagramTypeNames produce an empty sequence before any repository
            // access.
            if (DiagramTypeNames.Contains(elementKind))
            {
                yield break;
            }

            var parentId = owner.Identifier;

            // Without a usable owner identifier there is nothing to look up owned items for, and
            // the generated GUIDs below could not include it.
            if (parentId is null || parentId == Identifier.Empty)
            {
                yield break;
            }

            var assignmentEnds = new HashSet<Identifier>();
            var lifelines = new HashSet<Identifier>();
            foreach (var item in SourceRepository.GetOwned(parentId))
            {
                var i = SourceRepository.GetObject(item);
                var type = i.GetUmlType();
                if (type == AllUmlTypes.OwnedMessage)
                {
                    assignmentEnds.Add(item);
                }
                else if (type == AllUmlTypes.Lifeline)
                {
                    lifelines.Add(item);
                }
            }

            var additionalAssignmentEnds = new HashSet<Identifier>();
            // Gathers every element that any owned lifeline stands for; the HashSet merges
            // duplicates when several lifelines represent the same element.
            foreach (var lifelineId in lifelines)
            {
                additionalAssignmentEnds.UnionWith(SourceRepository.GetOutReferences(lifelineId, "represents").Select(o => o.Target));
            }

            var ignoredLinks1 = new HashSet<Identifier>();
            // Collects the sources of references in one string-table group that point at those
            // represented elements.
            foreach (var messageId in additionalAssignmentEnds)
            {
                ignoredLinks1.UnionWith(SourceRepository.GetInReferences(messageId, StringTable.ResolveString(31115)).Select(o => o.Source));
            }

            var ignoredLinks2 = new HashSet<Identifier>();
            foreach (var lifelineId in ignoredLinks1)
            {
                var holder = new IdentifierHolder();
                // SingleOrDefault gives null when there is no such reference, but throws on two or
                // more; this line sits outside the try, so that exception ends the enumeration.
                holder.OwnerIdentifier = SourceRepository.GetOutReferences(lifelineId).Where(o => o.GroupName != "_reference").Select(o => o.Target).SingleOrDefault();
                var ownerObject = holder.OwnerIdentifier is null ? null : SourceRepository.GetObject(holder.OwnerIdentifier);

                try
                {
                    if (ownerObject is null || ownerObject.MetaInfo.GetInfoTag(StringTable.ResolveString(31163)) == StringTable.ResolveString(31144))
                    {
                        continue;
                    }

                    // A kind tag that is present but differs from the expected value rejects the
                    // candidate outright.
                    var kind = ownerObject.MetaInfo.GetInfoTag(StringTable.ResolveString(31139));
                    if (kind != null && kind != StringTable.ResolveString(30811))
                    {
                        continue;
                    }

                    if (kind == null)
                    {
                        // With no kind tag, the candidate is converted and its own converted
                        // object is checked instead; if none matches IsOwnerObject, the candidate
                        // is kept.
                        var parent = ConvertElements(ownerObject).OfType<IIntermediateObject>().FirstOrDefault(holder.IsOwnerObject);
                        if (parent != null && parent.MetaInfo.GetInfoTag(StringTable.ResolveString(31139)) != StringTable.ResolveString(30811))
                        {
                            continue;
                        }
                    }
                }
                catch
                {
                    // Any exception from the tag lookups or the conversion only drops this
                    // candidate.
                    continue;
                }

                var sources = SourceRepository.GetInReferences(holder.OwnerIdentifier, StringTable.ResolveString(30807)).Select(o => o.Source).ToList();
                sources.AddRange(SourceRepository.GetInReferences(holder.OwnerIdentifier, StringTable.ResolveString(30847)).Select(o => o.Source));

                // Kept only if every source of the two reference groups came from the collected
                // set and no reference of the third group exists; an empty source list passes the
                // superset test.
                if (ignoredLinks1.IsSupersetOf(sources) && !SourceRepository.GetInReferences(holder.OwnerIdentifier, StringTable.ResolveString(30823)).Any())
                {
                    ignoredLinks2.Add(holder.OwnerIdentifier);
                }
            }

            // Drops any target already represented by one of the interaction's existing
            // lifelines.
            foreach (var item in lifelines)
            {
                ignoredLinks2.ExceptWith(SourceRepository.GetOutReferences(item, "represents").Select(o => o.Target));
            }

            foreach (var targetId in ignoredLinks2)
            {
                // Null or empty targets are skipped so no reference is emitted toward them.
                if (targetId is null || targetId == Identifier.Empty)
                {
                    continue;
                }

                var metaInfo = new MetaInfoBuilder();
                metaInfo.AddOrUpdateInfoTag(StringTable.ResolveString(31139), StringTable.ResolveString(31662));
                metaInfo.AddOrUpdateInfoTag(StringTable.ResolveString(31724), StringTable.ResolveString(31666));
                metaInfo.SetCreatedByConversion();

                // The GUID is derived from a fixed string plus the parent and target ids, so the
                // same pair yields the same identifier on every run.
                var e = new ConversionObjectBuilder((Identifier)GuidGenerator.GetGuid(new[] { StringTable.ResolveString(30957), parentId.Id, targetId.Id }), metaInfo, Options);
                e.SetProperty(StringTable.ResolveString(30722), StringTable.ResolveString(30779));
                e.SetProperty(StringTable.ResolveString(30781), StringTable.ResolveString(30772));
                e.SetProperty(StringTable.ResolveString(31594), StringTable.ResolveString(31498));

                Logger2.LogDebug(StringTable.ResolveString(30850), parentId, targetId, e.Identifier);

                // The object comes first, followed by the reference to the parent and then the
                // "represents" reference to the target.
                yield return e.Object;

                yield return new IntermediateReference(e.Identifier, parentId, StringTable.ResolveString(31330));

                yield return new IntermediateReference(e.Identifier, targetId, "represents");
            }
        }
    }
}
