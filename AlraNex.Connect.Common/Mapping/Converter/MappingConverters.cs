// Shared connector library AlraNex.Connect.Common (missing from the code, written from its callers):
// the conversions between the server items a connector reader produced and MyUml elements, driven
// by the mapping (ToUml: server to UML, FromUml: UML to the server's format the writers send).
using System.Collections.Concurrent;
using System.Text.RegularExpressions;
using AlraNex.Connect.Common.ApiConnector;
using AlraNex.Connect.Common.ApiConnector.Extensions;
using MelteBex.DataModels.MyUml;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Contracts.ModelReaders;
using MelteBex.WeltaTro.Converters;
using MelteBex.WeltaTro.Extensions;

namespace AlraNex.Connect.Common.Mapping.Converter
{
    public abstract class MappingConverterBase : ConverterBase
    {
        /// <summary>Namespace of MyUml value properties (the one the facade reads).</summary>
        public const string UmlNamespace = "";
        public const string IsVirtualTag = "IsVirtual";

        private static readonly Regex EaNoteElementLink = new(@"<a href=""\$element://(\{[^}""]+\})""><font color=""#0000ff""><u>(.*?)</u></font></a>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        /// <summary>
        /// The lookahead (?!&lt;font) skips links that are already decorated, so converting a text
        /// twice does not wrap the font and underline a second time.
        /// </summary>
        private static readonly Regex PlainElementLink = new(@"<a href=""\$element://(\{[^}""]+\})"">(?!<font)(.*?)</a>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private static readonly Regex InetLink = new(@"href=""\$inet://", RegexOptions.IgnoreCase);
        /// <summary>
        /// Matches both "\n" and "\r\n". DocumentationToHtml puts "&lt;br/&gt;" in front of the
        /// matched break and keeps the break itself.
        /// </summary>
        private static readonly Regex LineBreak = new(@"\r?\n");

        /// <summary>
        /// Supplies the rules, the value converters and the MappingOptions names that both
        /// conversion directions read.
        /// </summary>
        protected readonly Map _map;
        protected readonly EALinkGenerator _eaLinkGenerator;
        protected readonly CancellationToken _cancellationToken;

        /// <summary>
        /// SourceRepository is the reader the items come from. Owners, references and objects are
        /// looked up there while each element is converted.
        /// </summary>
        protected MappingConverterBase(IModelReader sourceRepository, Map map, EALinkGenerator eaLinkGenerator, CancellationToken cancellationToken)
        {
            SourceRepository = sourceRepository;
            _map = map;
            _eaLinkGenerator = eaLinkGenerator;
            _cancellationToken = cancellationToken;
        }

        public IMap Map => _map;

        /// <summary>EA notes decorate element links; the servers get the plain EA link the connectors write.</summary>
        public static string ConvertElementLinksToEaLink(string text) => EaNoteElementLink.Replace(text, "<a href=\"$$element://$1\">$2</a>");

        /// <summary>Plain EA links of a server text become EA's decorated element links.</summary>
        public static string ConvertEaLinksToElementLinks(string text) => PlainElementLink.Replace(text, "<a href=\"$$element://$1\"><font color=\"#0000ff\"><u>$2</u></font></a>");

        /// <summary>EA's "$inet://" web links become plain links, which EA and the servers both open.</summary>
        public static string ConvertInetLinks(string text) => InetLink.Replace(text, "href=\"");

        /// <summary>EA notes keep line breaks as text; HTML needs them as br elements (the line breaks stay).</summary>
        public static string DocumentationToHtml(string text) => LineBreak.Replace(text ?? string.Empty, m => "<br/>" + m.Value);

        /// <summary>The owner in the source, whichever spelling ("owner", "Owner") its reader uses.</summary>
        protected Identifier? GetSourceOwner(Identifier identifier) => SourceRepository.GetOwner(identifier) ??
            SourceRepository.GetOutReferences(identifier).FirstOrDefault(r => string.Equals(r.GroupName, Consts.IN_OUT_REF_NAME, StringComparison.OrdinalIgnoreCase))?.Target;

        /// <summary>
        /// Returns false for an empty UML type. In that case SetUmlValue writes the value as a
        /// prefixed tag instead of a property.
        /// </summary>
        protected static bool IsUmlProperty(string umlType, string name) =>
            !string.IsNullOrEmpty(umlType) && MyUmlDefinition.GetPropertyDefinitions(umlType).Any(d => d.BagName == name);
    }

    /// <summary>Server items to MyUml elements: types, fields and links by the mapping's rules.</summary>
    public class ToUmlMappingConverter : MappingConverterBase
    {
        /// <summary>
        /// On export, items of a non-root owner that match no rule are marked with the IsVirtual
        /// tag.
        /// </summary>
        protected readonly bool _isExportMapping;
        protected readonly string _externalNameField;
        /// <summary>
        /// Records, by source id, the matching rule each converted item used. A later item with the
        /// same id overwrites the entry.
        /// </summary>
        protected readonly IDictionary<string, MatchingRule> _usedMatchingRules;
        protected readonly bool _ignorePlaceholders;
        /// <summary>
        /// Used as a concurrent set (the byte value is unused). It holds the ids of the
        /// placeholders created so far and of their grouping package.
        /// </summary>
        private readonly ConcurrentDictionary<Identifier, byte> _placeholders = new();
        /// <summary>
        /// Read from the repository when the first placeholder is made, then reused.
        /// </summary>
        private Identifier? _rootId;

        public ToUmlMappingConverter(IModelReader sourceRepository, Map map, bool isExportMapping, string externalNameField,
            IDictionary<string, MatchingRule> usedMatchingRules, EALinkGenerator eaLinkGenerator, bool ignorePlaceholders = false,
            CancellationToken cancellationToken = default)
            : base(sourceRepository, map, eaLinkGenerator, cancellationToken)
        {
            _isExportMapping = isExportMapping;
            _externalNameField = externalNameField;
            // A null argument gets a fresh concurrent dictionary, so the writes in Convert always
            // have a target.
            _usedMatchingRules = usedMatchingRules ?? new ConcurrentDictionary<string, MatchingRule>();
            _ignorePlaceholders = ignorePlaceholders;
        }

        private MappingOptions Options => _map.MappingOptions;

        /// <summary>
        /// The root becomes a package, an item with a rule the rule's UML type, any other item a
        /// class (virtual on export: it is not under the mapping, so it is never written back).
        /// </summary>
        public override IEnumerable<IIntermediateElement> Convert(IIntermediateObject source)
        {
            // Cancellation is checked once per item, before any rule lookup or output.
            _cancellationToken.ThrowIfCancellationRequested();
            var result = new List<IIntermediateElement>();
            Identifier? owner = GetSourceOwner(source.Identifier);
            MappingRule? rule = _map.FindRuleForExternal(source);
            if (rule != null)
            {
                // The caller may pass any dictionary implementation, so writes are serialized with
                // a lock on the dictionary itself.
                lock (_usedMatchingRules)
                    _usedMatchingRules[source.Identifier.Id] = rule.MatchingRule;
            }

            string umlType = rule?.MatchingRule.UmlType ?? (owner == null ? nameof(AllUmlTypes.Package) : nameof(AllUmlTypes.Class));
            // The name comes from the configured name field, then from "title", then from the
            // empty string.
            string name = source.GetPropertyValue(_externalNameField, Options.ToolName) ?? source.GetPropertyValue("title", Options.ToolName) ?? string.Empty;
            // The item counts as created here unless its originates-from-EA tag parses as true. A
            // missing tag or an unreadable value also counts as created here. The created-by
            // marker is set only for such items that also have an owner, so the root never gets
            // it.
            bool createdHere = !bool.TryParse(source.MetaInfo.GetInfoTag(ApiConnectorExtensions.ORIGINATES_FROM_EA_TAG), out bool fromEa) || !fromEa;
            IntermediateObjectBuilder builder = CreateObject(source.Identifier, name, Enum.TryParse(umlType, true, out AllUmlTypes type) ? type : AllUmlTypes.Class, createdHere && owner != null);
            // Copies the type tag, the id tag and "ea_guid" onto the new element so that
            // FromUmlMappingConverter can find them again.
            foreach (string tag in new[] { Options.TypeTagName, Options.IdTagName, "ea_guid" })
            {
                string? value = source.MetaInfo.GetInfoTag(tag);
                // Skips tag names that are not configured (the short MappingOptions constructor
                // leaves them empty) and tags the item does not carry.
                if (!string.IsNullOrEmpty(tag) && value != null)
                    builder.MetaInfo.AddOrUpdateInfoTag(tag, value);
            }
            // An unmapped non-root item on export is marked virtual, so it is not written back.
            // The root and mapped items are never marked.
            if (rule == null && owner != null && _isExportMapping)
                builder.MetaInfo.AddOrUpdateInfoTag(IsVirtualTag, "true");

            // Only the fields the rule lists are copied. Each value passes through the value
            // converter registered for its UML name before it is set.
            foreach (PropertyMapping property in rule?.Properties ?? Array.Empty<PropertyMapping>())
            {
                string? value = source.GetPropertyValue(property.ExternalName, Options.ToolName);
                if (value != null)
                    SetUmlValue(builder, umlType, property.UmlName, _map.ConvertValue(property.UmlName, value));
            }

            // The stereotype application yields elements of its own. They are collected before the
            // object, so the output order is: stereotype elements, owner reference, links, then
            // the object itself.
            if (rule?.MatchingRule.Stereotype != null)
                result.AddRange(builder.ApplyStereotypes(SourceRepository, new[] { rule.MatchingRule.Stereotype }, false).ToList());
            if (owner != null)
                result.Add(new IntermediateReference(source.Identifier, owner, Consts.IN_OUT_REF_NAME));
            result.AddRange(ConvertLinks(source));
            result.Add(builder.ToIntermediateObject());
            return result;
        }

        /// <summary>Each mapped link of the item becomes a relationship element owned by its source.</summary>
        private IEnumerable<IIntermediateElement> ConvertLinks(IIntermediateObject source)
        {
            // References of the owner group are left out here; Convert emits the owner reference
            // separately.
            foreach (IntermediateReference link in SourceRepository.GetOutReferences(source.Identifier)
                         .Where(r => !string.Equals(r.GroupName, Consts.IN_OUT_REF_NAME, StringComparison.OrdinalIgnoreCase)))
            {
                MappingRule? rule = _map.FindLinkRuleForExternal(link.GroupName);
                if (rule == null)
                    continue;
                // ToList runs the lazy iterator now, so a placeholder is registered in
                // _placeholders before the check on the next line. Without it, a new placeholder's
                // target would look unknown and the link would be dropped.
                var placeholder = CreatePlaceholderIfNecessary(link.Target, null!).ToList();
                // The link is skipped when its target was neither read nor given a placeholder.
                // This happens, for example, when placeholders are ignored.
                if (SourceRepository.GetObject(link.Target) == null && !_placeholders.ContainsKey(link.Target))
                    continue;
                foreach (IIntermediateElement element in placeholder)
                    yield return element;

                // The rule was found by its LinkField value, so LinkField is set. A reversed role
                // swaps the ends. For example, server link A→B with reverse="true" becomes a
                // relationship from B to A.
                bool reverse = rule.LinkField!.IsReverseDirection;
                Identifier from = reverse ? link.Target : link.Source, to = reverse ? link.Source : link.Target;
                // The relationship id is built from both ends and the role, so the same link
                // between the same items produces the same relationship id.
                Identifier id = GuidGenerator.GetGuid(from.Id, to.Id, link.GroupName);
                IntermediateObjectBuilder relation = CreateObject(id, string.Empty, Enum.TryParse(rule.MatchingRule.UmlType, true, out AllUmlTypes type) ? type : AllUmlTypes.Dependency, true);
                relation.MetaInfo.AddOrUpdateInfoTag(Options.TypeTagName, link.GroupName);
                if (rule.MatchingRule.Stereotype != null)
                {
                    foreach (IIntermediateElement element in relation.ApplyStereotypes(SourceRepository, new[] { rule.MatchingRule.Stereotype }, false).ToList())
                        yield return element;
                }
                // The relationship is owned by its "from" end. The Source and Target references
                // then give its direction in UML.
                yield return new IntermediateReference(id, from, Consts.IN_OUT_REF_NAME);
                yield return new IntermediateReference(id, from, nameof(MelteBex.DataModels.MyUml.Constants.MyUmlReference.Source));
                yield return new IntermediateReference(id, to, nameof(MelteBex.DataModels.MyUml.Constants.MyUmlReference.Target));
                yield return relation.ToIntermediateObject();
            }
        }

        /// <summary>A UML value property of the type is set as property, anything else as tagged value.</summary>
        protected void SetUmlValue(IntermediateObjectBuilder builder, string umlType, string umlName, string value)
        {
            // Names that are value properties of the UML type are written as properties in the UML
            // namespace. All other names become tags with the configured prefix, and
            // FromUmlMappingConverter reads them back the same way.
            if (IsUmlProperty(umlType, umlName))
                builder.AddOrUpdateProperty(umlName, UmlNamespace, value);
            else
                builder.AddOrUpdateTag(Options.TagPrefix + umlName, value);
        }

        /// <summary>The server id of a model object (its id tag), else its identifier.</summary>
        protected virtual string GetExternalIdString(Identifier objectIdentifier) =>
            SourceRepository.GetObject(objectIdentifier)?.MetaInfo.GetInfoTag(Options.IdTagName) ?? objectIdentifier.Id;

        /// <summary>A placeholder for a link target outside the read items, named after its server id.</summary>
        protected virtual IEnumerable<IIntermediateElement> CreatePlaceholderIfNecessary(Identifier objectIdentifier, string proposedName)
        {
            string externalId = GetExternalIdString(objectIdentifier);
            // A null proposed name (ConvertLinks passes one) is replaced by a placeholder name
            // built from the server id.
            return CreatePlaceholderIfNecessary(objectIdentifier, externalId, proposedName ?? Placeholders.GetPlaceholderObjectName(externalId));
        }

        /// <summary>
        /// Creates the placeholder once (and, with the first one, the package that groups them
        /// below the root); placeholders are virtual, so they are never written back.
        /// </summary>
        protected IEnumerable<IIntermediateElement> CreatePlaceholderIfNecessary(Identifier objectIdentifier, string externalId, string name)
        {
            // Nothing is produced when placeholders are off, when the object was actually read, or
            // when a placeholder for it already exists. TryAdd makes that last check and the
            // registration a single step.
            if (_ignorePlaceholders || SourceRepository.GetObject(objectIdentifier) != null || !_placeholders.TryAdd(objectIdentifier, 0))
                yield break;
            // First throws if the repository reports no root.
            _rootId ??= SourceRepository.GetRootIdentifiers().First();
            Identifier packageId = Placeholders.GetPlaceholderGroupingPackageId(_rootId, Placeholders.PlaceholderRootName);
            // The grouping package shares the set with the placeholders, so only the first
            // placeholder emits it. Its owner reference comes before the package object.
            if (_placeholders.TryAdd(packageId, 0))
            {
                IntermediateObjectBuilder package = CreateObject(packageId, Placeholders.GetPlaceholderGroupingPackageName(_rootId, Placeholders.PlaceholderRootName), AllUmlTypes.Package, true);
                package.MetaInfo.AddOrUpdateInfoTag(IsVirtualTag, "true");
                yield return new IntermediateReference(packageId, _rootId, Consts.IN_OUT_REF_NAME);
                yield return package.ToIntermediateObject();
            }
            IntermediateObjectBuilder placeholder = CreateObject(objectIdentifier, name, AllUmlTypes.Class, true);
            placeholder.MetaInfo.AddOrUpdateInfoTag(IsVirtualTag, "true");
            // The server id is stored only if both it and the id tag name are non-empty.
            if (!string.IsNullOrEmpty(externalId) && !string.IsNullOrEmpty(Options.IdTagName))
                placeholder.MetaInfo.AddOrUpdateInfoTag(Options.IdTagName, externalId);
            yield return new IntermediateReference(objectIdentifier, packageId, Consts.IN_OUT_REF_NAME);
            yield return placeholder.ToIntermediateObject();
        }

        /// <summary>
        /// Every element created here starts as an instance of the given UML type, with its Name
        /// property set. The created-by marker is added only when requested and when a marker name
        /// is configured.
        /// </summary>
        protected virtual IntermediateObjectBuilder CreateObject(Identifier id, string name, AllUmlTypes umlType, bool setCreatedByConversion)
        {
            var newObject = new IntermediateObjectBuilder(id);
            newObject.ConvertToMyUmlInstanceOf(umlType);
            newObject.AddOrUpdateProperty(nameof(MelteBex.DataModels.MyUml.Constants.MyUmlBagName.Name), UmlNamespace, name);
            if (setCreatedByConversion && !string.IsNullOrEmpty(Options.CreatedByIdentifier))
                newObject.MetaInfo.AddOrUpdateInfoTag(Options.CreatedByIdentifier, "true");
            return newObject;
        }
    }

    /// <summary>MyUml elements to server items of the mapped types (relationships to links).</summary>
    public class FromUmlMappingConverter : MappingConverterBase
    {
        /// <summary>
        /// The item type given to the root, which has no owner and so has no UML rule lookup.
        /// </summary>
        protected readonly string _rootExternalType;

        public FromUmlMappingConverter(IModelReader sourceRepository, Map map, string rootExternalType, EALinkGenerator eaLinkGenerator,
            CancellationToken cancellationToken = default)
            : base(sourceRepository, map, eaLinkGenerator, cancellationToken)
        {
            _rootExternalType = rootExternalType;
        }

        private MappingOptions Options => _map.MappingOptions;

        /// <summary>The element's stereotypes (applied ones and EA's stereotype column).</summary>
        protected IEnumerable<string> GetStereotypes(IReadOnlyIntermediateObject element) =>
            element.GetAllStereotypes(SourceRepository).Append(element.GetTagValue("Stereotype") ?? string.Empty).Where(s => s.Length > 0);

        /// <summary>
        /// Objects already in the server's format are kept when their type is mapped; UML
        /// elements need a rule (or a link rule); the root is always kept.
        /// </summary>
        protected virtual bool IgnoreObjectOnConvert(IIntermediateObject objectToBeConverted)
        {
            // An element without an owner is the root and is always converted.
            if (GetSourceOwner(objectToBeConverted.Identifier) == null)
                return false;
            string? externalType = objectToBeConverted.MetaInfo.GetInfoTag(Options.TypeTagName);
            // IsServerFormat guarantees the type tag is present. Such an object is kept only when
            // some rule has its item type.
            if (IsServerFormat(objectToBeConverted))
                return _map.FindRuleForExternalType(externalType!) == null;
            string umlType = objectToBeConverted.MetaInfo.GetUmlTypeString();
            List<string> stereotypes = GetStereotypes(objectToBeConverted).ToList();
            return _map.FindRuleForUml(umlType, stereotypes) == null && _map.FindLinkRuleForUml(umlType, stereotypes) == null;
        }

        /// <summary>
        /// An element counts as already in the server format when it has no model object type but
        /// does carry the type tag.
        /// </summary>
        private bool IsServerFormat(IReadOnlyIntermediateObject element) =>
            string.IsNullOrEmpty(element.MetaInfo.GetModelObjectTypeString()) && element.MetaInfo.GetInfoTag(Options.TypeTagName) != null;

        public override IEnumerable<IIntermediateElement> Convert(IIntermediateObject element)
        {
            // Cancellation is checked before anything else is looked up.
            _cancellationToken.ThrowIfCancellationRequested();
            if (IgnoreObjectOnConvert(element))
                return Array.Empty<IIntermediateElement>();
            Identifier? owner = GetSourceOwner(element.Identifier);
            if (IsServerFormat(element))
            {
                // Kept as it is, with its links and the owner reference in the spelling the repository reads.
                IEnumerable<IIntermediateElement> links = SourceRepository.GetOutReferences(element.Identifier)
                    .Where(r => !string.Equals(r.GroupName, Consts.IN_OUT_REF_NAME, StringComparison.OrdinalIgnoreCase));
                // The object is passed through with its non-owner references. The owner reference
                // goes first when there is one, and the object itself last. ToList evaluates the
                // lazy query before the result is returned.
                return (owner == null ? links : links.Prepend(new IntermediateReference(element.Identifier, owner, Consts.IN_OUT_REF_NAME))).Append(element).ToList();
            }

            string umlType = element.MetaInfo.GetUmlTypeString();
            List<string> stereotypes = GetStereotypes(element).ToList();
            // A relationship matched by a link rule produces no item of its own. ConvertLinks
            // turns it into a link when its end element is converted.
            if (owner != null && _map.FindLinkRuleForUml(umlType, stereotypes) != null)
                return Array.Empty<IIntermediateElement>();

            MappingRule? rule = owner == null ? _map.FindRuleForExternalType(_rootExternalType) : _map.FindRuleForUml(umlType, stereotypes);
            var item = new IntermediateObjectBuilder(element.Identifier);
            item.MetaInfo.AddOrUpdateInfoTag(Options.TypeTagName, owner == null ? _rootExternalType : rule!.MatchingRule.ExternalType);
            // Stores the element id as "ea_guid", the tag that ToUmlMappingConverter copies back
            // onto the element it creates.
            item.MetaInfo.AddOrUpdateInfoTag("ea_guid", element.Identifier.Id);
            // The server id is looked for first in the meta info and then in a tagged value of the
            // same name.
            string? externalId = element.MetaInfo.GetInfoTag(Options.IdTagName) ?? element.GetTagValue(Options.IdTagName);
            if (!string.IsNullOrEmpty(externalId))
                item.MetaInfo.AddOrUpdateInfoTag(Options.IdTagName, externalId);
            // The rule's fixed fields are written onto the item. FindRuleForExternal needs all of
            // them with equal values to match the item to this rule again.
            foreach (ExternalProperty fixedValue in rule?.MatchingRule.ExternalProperties ?? Array.Empty<ExternalProperty>())
                item.AddOrUpdateProperty(fixedValue.Name, Options.ToolName, fixedValue.Value);
            foreach (PropertyMapping property in rule?.Properties ?? Array.Empty<PropertyMapping>())
            {
                // Reads the same two places SetUmlValue writes to: first the UML property, then
                // the prefixed tag.
                string? value = element.GetPropertyValue(property.UmlName, UmlNamespace) ?? element.GetTagValue(Options.TagPrefix + property.UmlName);
                if (value != null)
                    item.AddOrUpdateProperty(property.ExternalName, Options.ToolName, _map.ConvertValue(property.UmlName, value));
            }

            var result = new List<IIntermediateElement>();
            if (owner != null)
                result.Add(new IntermediateReference(element.Identifier, owner, Consts.IN_OUT_REF_NAME));
            result.AddRange(ConvertLinks(element.Identifier));
            result.Add(item.ToIntermediateObject());
            return result;
        }

        /// <summary>
        /// The mapped relationships at the element become links of the rule's role, given by the
        /// element that is the link's source on the server (the relationship's target when reversed).
        /// </summary>
        private IEnumerable<IIntermediateElement> ConvertLinks(Identifier element)
        {
            const string source = nameof(MelteBex.DataModels.MyUml.Constants.MyUmlReference.Source), target = nameof(MelteBex.DataModels.MyUml.Constants.MyUmlReference.Target);
            // Relationships reach this element through their Source or Target reference, so both
            // in-reference groups are scanned.
            foreach (IntermediateReference end in SourceRepository.GetInReferences(element, source).Concat(SourceRepository.GetInReferences(element, target)))
            {
                IIntermediateObject? relation = SourceRepository.GetObject(end.Source);
                ExternalProperty? role = relation == null ? null : _map.FindLinkRuleForUml(relation.MetaInfo.GetUmlTypeString(), GetStereotypes(relation).ToList())?.LinkField;
                // A link is emitted only from the end that is the source on the server: the Source
                // end normally, the Target end when the role is reversed. For example, a reversed
                // Dependency from A to B is emitted while converting B, as B→A. The relationship
                // is skipped if it matches no link rule.
                if (role == null || role.IsReverseDirection != (end.GroupName == target))
                    continue;
                // The other end is the relationship's opposite reference. A relationship missing
                // that reference produces no link.
                Identifier? other = SourceRepository.GetOutReferences(end.Source, end.GroupName == source ? target : source).FirstOrDefault()?.Target;
                if (other != null)
                    yield return new IntermediateReference(element, other, role.Value);
            }
        }
    }
}
