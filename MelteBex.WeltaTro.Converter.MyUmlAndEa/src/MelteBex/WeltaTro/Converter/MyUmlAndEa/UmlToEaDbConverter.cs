/*
 * Converts intermediate UML model objects into rows for an EA database. Conversion starts in
 * Convert and runs through ConvertElements, which is defined in another part of this partial
 * class. The preprocessing helpers fill in the EA table and EA type on a ToEaDBConversionData from
 * the original object, unless the current table or UML type is already accepted as matching. The
 * remaining helpers work on that same data object during conversion. They compute an ordering
 * position among package siblings, copy conversion tags, fold tags and prefixed properties into
 * one combined tag property, and shift coordinate lists.
 */
using System.Text;
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.MySysML2;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.StateMachines;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ModelReaders;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Extensions;
using MelteBex.WeltaTro.Converters;
using MelteBex.WeltaTro.Extensions;
using Microsoft.Extensions.Logging;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa
{
    [SourceScheme("MYUML")]
    [TargetScheme("EaDb")]
    public partial class UmlToEaDbConverter 
        : UmlTypeConverter<ToEaDBConversionData>
    {
        /// <summary>
        /// Created in the constructor with this converter and the source repository, so it is
        /// available to every conversion that runs on this instance.
        /// </summary>
        private EaTableRowConverter conversionHelper;

        /// <summary>
        /// Parses pseudo-state kind names into the enum, accepting camel-case spellings as well as
        /// the exact member names.
        /// </summary>
        private static Func<string, PseudoStateKinds> PseudoStateKindParser = e => EnumHelper.ParseEnumAllowCamelCase<PseudoStateKinds>(e);

        private static Func<string, PropertyKinds> propertyKindParser = e => EnumHelper.ParseEnumAllowCamelCase<PropertyKinds>(e);

        /// <summary>
        /// Tag names that WriteTagProperty leaves out of the combined tag property; they are
        /// matched against the part of a tag name after its first colon.
        /// </summary>
        private static HashSet<string> IgnoredTagNames = new HashSet<string> { "ea_attb", "ea_attq", "ea_oid", "ea_mapQualified", "ea_mapRole", "ea_xmllocalname", "ea_xmlname", "ea_xmlnamespace", "ea_xmlreftarget", "ea_xmltype", "comment", "constraints", "constraint", "effect", "event", "eventName", "isDerived", "kind", "magazineText", "multiplicity", "name", "$refType", "$refKind", "_created", "_id", "_ownerLink", "_stereotype", "_type", "_version", "_visibility", "_context", "_refType", "messageseq", "reftype", "risk", "tagged_other", "tagged_keys", "tgv_risk", "tgv_reference", "tgv_mitigation", "xml_ns_prefix", "xml_ns_url", "xml_ns_uri", "gentype", "link", "line", "linestyle", "relation", "rp", "seqnum", "backcolor", "beginconstraint", "beginrole", "color", "diagramid", "direction", "endconstraint", "endrole", "fillcolor", "linecolor", "lw", "pb", "privatedata1", "privatedata2", "seqno", "stereotypestyle", "style", "teleprofile" };

        private static Microsoft.Extensions.Logging.ILogger Logger = MyUmlAndEaLogging.CreateLogger<UmlToEaDbConverter>();

        private static List<string> DiagramTypeNames = new List<string> { "version", "versionfile", "versioncompany", "versionURL" };

        private static IEnumerable<string> AdditionalTagNames;

        /// <summary>
        /// Exposes the shared static logger inside the assembly; the private setter replaces the
        /// logger for every instance, not just this one.
        /// </summary>
        internal static Microsoft.Extensions.Logging.ILogger Logger2
        {
            get { return UmlToEaDbConverter.Logger; }
            private set { UmlToEaDbConverter.Logger = value; }
        }

        public UmlToEaDbConverter(IModelReader sourceRepository) 
            : base(sourceRepository, new ConversionOptions(StringTable.ResolveString(28887), StringTable.ResolveString(28924), StringTable.ResolveString(28817)))
        {
            // Runs after the base constructor has stored the repository, so base.SourceRepository
            // is already set when the helper receives it.
            this.conversionHelper = new EaTableRowConverter(this, base.SourceRepository);
        }

        public override IEnumerable<IIntermediateElement> Convert(
            IIntermediateObject intermediateObject)
        {
            // ToList forces the whole sequence to be produced here, so callers can enumerate the
            // result several times without repeating the conversion.
            return this.ConvertElements(intermediateObject).ToList<IIntermediateElement>();
        }

        #region Preprocessing

        /// <summary>
        /// Fills in the EA table only when none is set yet; a Sysml2Object type is always left
        /// alone. The original object's table is used only when it is itself defined.
        /// </summary>
        private static void ResolveEaTable(ToEaDBConversionData data)
        {
            if (data.Table != EaTable.Undefined || data.Type == AllEaTypes.Sysml2Object)
            {
                return;
            }

            // Combinations that IsEaTableMatch accepts keep their undefined table rather than
            // taking one from the original.
            if (IsEaTableMatch(data))
            {
                return;
            }

            EaTable originalEaTable = data.Original.Object.GetEaTable();
            if (originalEaTable != EaTable.Undefined && data.Table != originalEaTable)
            {
                data.Table = originalEaTable;
            }
        }

        /// <summary>
        /// Same guard as ResolveEaTable: accepted table or UML type combinations keep their current
        /// EA type.
        /// </summary>
        private static void ResolveEaTypeIfApplicable(ToEaDBConversionData data)
        {
            if (IsEaTableMatch(data))
            {
                return;
            }

            ResolveEaType(data);
        }

        private static void ResolveEaType(ToEaDBConversionData data)
        {
            // An original type of None never overwrites the current type, so the data keeps
            // whatever it already had.
            AllEaTypes originalEaType = data.Original.Object.GetEaType();
            if (originalEaType != AllEaTypes.None && data.Type != originalEaType)
            {
                data.Type = originalEaType;
            }
        }

        /// <summary>
        /// Returns true when either the UML type of the model object or the current EA table is one
        /// of the listed values. The UML type checks cover Model, Association, AssociationEnd,
        /// ActivityPartition, InterruptibleActivityRegion and Asset. Table checks accept both the
        /// plain and the t_ prefixed names where both exist.
        /// </summary>
        private static bool IsEaTableMatch(ToEaDBConversionData data)
        {
            if (data.ModelObjectType == AllUmlTypes.Model)
            {
                return true;
            }

            if (data.ModelObjectType == AllUmlTypes.Association || data.ModelObjectType == AllUmlTypes.AssociationEnd)
            {
                return true;
            }

            if (data.ModelObjectType == AllUmlTypes.ActivityPartition || data.ModelObjectType == AllUmlTypes.InterruptibleActivityRegion)
            {
                return true;
            }

            if (data.ModelObjectType == AllUmlTypes.Asset || data.Table == EaTable.UseCase)
            {
                return true;
            }

            if (data.Table == EaTable.Connector || data.Table == EaTable.t_connector)
            {
                return true;
            }

            if (data.Table == EaTable.Activity || data.Table == EaTable.ObjectNode)
            {
                return true;
            }

            if (data.Table == EaTable.Anchor || data.Table == EaTable.Actor)
            {
                return true;
            }

            if (data.Table == EaTable.BPMNMessage || data.Table == EaTable.BPMNDataObject)
            {
                return true;
            }

            if (data.Table == EaTable.Attribute || data.Table == EaTable.t_attribute)
            {
                return true;
            }

            if (data.Table == EaTable.BPMNModel || data.Table == EaTable.BPMNEvent)
            {
                return true;
            }

            if (data.Table == EaTable.BPMNError || data.Table == EaTable.BPMNCollaboration)
            {
                return true;
            }

            if (data.Table == EaTable.Diagram || data.Table == EaTable.t_diagram)
            {
                return true;
            }

            if (data.Table == EaTable.Package || data.Table == EaTable.t_package)
            {
                return true;
            }

            return data.Table == EaTable.Xref;
        }
        #endregion

        #region Main Part (Converting)

        /// <summary>
        /// Returns the 1-based position of obj among its owner's package children that have an
        /// outgoing reference of the resolved kind. The returns of 1 for a null object, an empty
        /// owner or a null sibling list all act as "first".
        /// </summary>
        internal int CountOrderedSiblings(IIntermediateObject obj)
        {
            IIntermediateObject owner = obj;
            if (owner == null)
            {
                return 1;
            }

            Identifier ownerId = base.SourceRepository.GetOwner(owner.Identifier);
            if (MelteBex.DataModels.WeltaTro.MetaData.IdentifierExtensions.IsEmpty(ownerId))
            {
                return 1;
            }

            IEnumerable<Identifier> siblingIds = this.SourceRepository.GetOwned(ownerId);
            if (siblingIds == null)
            {
                return 1;
            }

            List<Tuple<int, string, Identifier>> list =
                    new List<Tuple<int, string, Identifier>>();
            // Siblings that are not packages, or that have no reference target, are left out of
            // the ranking entirely.
            foreach (Identifier id in siblingIds)
            {
                IIntermediateObject io = this.SourceRepository.GetObject(id);
                if (io == null || io.GetUmlType() != AllUmlTypes.Package)
                {
                    continue;
                }

                var refs = this.SourceRepository.GetOutReferences(id, StringTable.ResolveString(28833));
                Identifier refId = refs.Select(r => r.Target).FirstOrDefault();
                if (!IdentifierExtensions.IsEmpty(refId))
                {
                    string depthStr = io?.GetPropertyValue(StringTable.ResolveString(29527), StringTable.ResolveString(29511), StringTable.ResolveString(29546));
                    int depthInt;
                    // A missing or non-numeric depth value counts as depth 1.
                    if (!int.TryParse(depthStr, out depthInt))
                    {
                        depthInt = 1;
                    }

                    list.Add(new Tuple<int, string, Identifier>(depthInt, refId.Id, id));
                }
            }

            // Entries are sorted by depth descending, then by reference id descending in ordinal
            // order, and those ahead of obj are counted. For depths 3, 2 and 2 with ids "b" and
            // "a" at depth 2, an obj holding depth 2 and "a" gets 3. If obj is not in the list,
            // the result is the list's count plus 1.
            return list.OrderByDescending(v => v.Item1).ThenByDescending(v => v.Item2, StringComparer.Ordinal)
                    .TakeWhile(v =>
                    {
                        if (v.Item3 == owner.Identifier)
                        {
                            return false;
                        }

                        return true;
                    }).Count() + 1;
        }

        /// <summary>
        /// Each flag set to true skips copying its tag. Two of the five tags are always copied when
        /// they are missing. The method always returns true.
        /// </summary>
        internal static bool CopyConversionTags(
            ToEaDBConversionData data,
            bool deleteConnectorTag,
            bool keepIdInTag,
            bool keepGuidInTag)
        {
            CopyTagIfMissing(data, StringTable.ResolveString(29247), deleteConnectorTag);

            CopyTagIfMissing(data, StringTable.ResolveString(29236), keepIdInTag);

            CopyTagIfMissing(data, StringTable.ResolveString(29218));

            CopyTagIfMissing(data, StringTable.ResolveString(29229), keepGuidInTag);

            CopyTagIfMissing(data, StringTable.ResolveString(29403));

            return true;
        }

        private static bool CopyTagIfMissing(ToEaDBConversionData data, string tagName, bool skip = false)
        {
            if (!skip)
            {
                // An existing property on the new object is never overwritten; only missing ones
                // are filled from the original's tag, with an empty string as the fallback value.
                if (data.New.GetProperty(tagName, null, StringTable.ResolveString(29392)) == null)
                {
                    data.New.SetProperty(tagName, data.Original.GetTag(tagName, "", null));
                }
            }

            return true;
        }

        private IIntermediateObject GetOwnerObject(IIntermediateObject obj)
        {
            IIntermediateObject owner = null;
            var ownerIdentifier = SourceRepository.GetOwner(obj.Identifier);
            if (ownerIdentifier != null)
            {
                owner = SourceRepository.GetObject(ownerIdentifier);
            }

            return owner;
        }

        /// <summary>
        /// Builds one string property from three sources, written into a sorted dictionary in this
        /// order, so a later source replaces an earlier entry with the same key. The sources are
        /// original tags under the combined prefix, new properties under the old prefix, and the
        /// joined base and other values. Entries are emitted in the dictionary's key order using
        /// the resolved format string.
        /// </summary>
        internal bool WriteTagProperty(ToEaDBConversionData data)
        {
            SortedDictionary<string, string> sd = new SortedDictionary<string, string>();
            // Only tags that start with "fromEA:" or "ea_newEA:" are kept, and a tag is dropped
            // when the text after its first colon is in IgnoredTagNames.
            IEnumerable<IIntermediateTag> relevantTags = data.Original.Object.Tags.Where(t =>
            {
                return
                    (t.Name.StartsWith("fromEA:") || t.Name.StartsWith("ea_newEA:"))
                    && !IgnoredTagNames.Contains(t.Name.Substring(t.Name.IndexOf(':') + 1));
            });

            string oldPrefix = StringTable.ResolveString(32173);
            string tagPrefix = DelimitedStringExtensions.PrependWithDelimiter(oldPrefix,
                StringTable.ResolveString(32185), StringTable.ResolveString(32168));

            foreach (IIntermediateTag t in relevantTags)
            {
                if (t.Name.StartsWith(tagPrefix))
                {
                    // The stored key is the tag name with the full prefix removed.
                    sd[t.Name.Substring(tagPrefix.Length)] = t.Value;
                }
            }

            IEnumerable<IntermediateProperty> relevant = data.New.ObjectBuilder.PropertyBag
                .Where(g => g.Name.StartsWith(oldPrefix));
            foreach (var element in relevant)
            {
                if (!element.Name.StartsWith(oldPrefix))
                {
                    continue;
                }

                var name = element.Name.Substring(oldPrefix.Length);
                // This one property name is skipped when its value is null or empty, so such a
                // value cannot replace an entry taken from the tags.
                if (name == StringTable.ResolveString(32167) && string.IsNullOrEmpty(element.Value))
                {
                    continue;
                }

                sd[name] = element.Value;
            }

            string baseValue = data.Original.GetTag(StringTable.ResolveString(31837), null, null);
            string otherValue = data.Original.GetTag(StringTable.ResolveString(31771), null, null);
            string baseSuffix = data.Original.GetTag(StringTable.ResolveString(31747), null, null);
            string otherSuffix = data.Original.GetTag(StringTable.ResolveString(31815), null, null);
            string combinedBase = baseValue + baseSuffix;
            string combinedOther = otherValue + otherSuffix;

            // The combined value is written only when both the value and its suffix are non-empty;
            // with just one part present, no entry is added.
            if (!string.IsNullOrEmpty(baseValue) && !string.IsNullOrEmpty(baseSuffix))
            {
                sd[StringTable.ResolveString(31961)] = combinedBase;
            }

            if (!string.IsNullOrEmpty(otherValue) && !string.IsNullOrEmpty(otherSuffix))
            {
                sd[StringTable.ResolveString(31945)] = combinedOther;
            }

            StringBuilder sb = new StringBuilder();
            foreach (var keyValue in sd)
            {
                sb.Append(String.Format(StringTable.ResolveString(31941), keyValue.Key, keyValue.Value));
            }

            data.New.SetProperty(StringTable.ResolveString(31991), sb.ToString());
            return true;
        }

        /// <summary>
        /// Shifts every "x:y" pair in a ';'-separated list by the given deltas. Entries that do not
        /// split into exactly two parts are dropped. A part that fails to parse counts as 0 before
        /// the delta is added. For "10:20;abc;7:q" with deltas 5 and 3, the output holds the pairs
        /// (15, 23) and (12, 3).
        /// </summary>
        internal string OffsetRangeList(string value, long deltaProX, long deltaProY)
        {
            List<string> result = new List<string>();
            string[] values = value.Split(';'), valueArray;
            var i = 0;
            while (i < values.Length)
            {
                string firstValue = values[i];
                valueArray = firstValue.Split(':');
                if (valueArray.Length == 2)
                {
                    long x, y;
                    long.TryParse(valueArray[0], out x);
                    long.TryParse(valueArray[1], out y);
                    x += deltaProX;
                    y += deltaProY;
                    // Each pair carries its own separator and terminator strings, which is why the
                    // results are joined below with no delimiter.
                    result.Add(x + StringTable.ResolveString(32368) + y + StringTable.ResolveString(32370));
                }

                ++i;
            }

            return string.Join("", result);
        }

        #endregion
    }
}
