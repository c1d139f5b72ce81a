// Shared connector library AlraNex.Connect.Common (missing from the code, written from its callers):
// the mapping between server items (work items, Jama items) and MyUml elements, read from the
// mapping XML kept on the synchronized package:
//   <Mapping>
//     <Rule umlType="Class" stereotype="Requirement" externalType="requirement">
//       <External name="severity" value="must_have"/>   (a condition on the item, set on export)
//       <Property uml="Name" external="title"/>         (UML property or tag <-> item field)
//     </Rule>
//     <LinkRule umlType="Dependency" stereotype="trace">
//       <External name="linkField" value="relates_to" reverse="false"/>
//     </LinkRule>
//   </Mapping>
using System.Xml.Linq;
using MelteBex.WeltaTro.Contracts;

namespace AlraNex.Connect.Common.Mapping
{
    /// <summary>The mapping text and the names the connector uses for its tool, tags and markers.</summary>
    public class MappingOptions
    {
        public MappingOptions(string mappingString, string toolName, string typeTagName, string idTagName, string createdByIdentifier, string tagPrefix)
        {
            MappingString = mappingString ?? string.Empty;
            ToolName = toolName;
            TypeTagName = typeTagName;
            IdTagName = idTagName;
            CreatedByIdentifier = createdByIdentifier;
            TagPrefix = tagPrefix ?? string.Empty;
        }

        public MappingOptions(string mappingString) : this(mappingString, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty) { }

        public string MappingString { get; }
        /// <summary>Namespace of the item properties the connector's reader writes (e.g. "POLARION").</summary>
        public string ToolName { get; }
        /// <summary>Meta info tag holding the item type (e.g. "PolarionType").</summary>
        public string TypeTagName { get; }
        /// <summary>Meta info tag holding the server id (e.g. "polarion_id").</summary>
        public string IdTagName { get; }
        /// <summary>Meta info tag set on elements this conversion created.</summary>
        public string CreatedByIdentifier { get; }
        /// <summary>Prefix of the tagged values the mapping writes (empty: plain tag names).</summary>
        public string TagPrefix { get; }
    }

    /// <summary>A field of the server side of a rule with a fixed value (a condition, or the link role).</summary>
    public class ExternalProperty
    {
        public ExternalProperty(string name, string value, bool isReverseDirection = false)
        {
            Name = name;
            Value = value;
            IsReverseDirection = isReverseDirection;
        }

        public string Name { get; }
        public string Value { get; }
        public bool IsReverseDirection { get; }
    }

    /// <summary>What a rule matches on each side: UML type and stereotype, item type and fixed fields.</summary>
    public class MatchingRule
    {
        public MatchingRule(string umlType, string? stereotype, string externalType, IReadOnlyList<ExternalProperty> externalProperties)
        {
            UmlType = umlType;
            Stereotype = string.IsNullOrEmpty(stereotype) ? null : stereotype;
            ExternalType = externalType;
            ExternalProperties = externalProperties;
        }

        public string UmlType { get; }
        public string? Stereotype { get; }
        public string ExternalType { get; }
        public IReadOnlyList<ExternalProperty> ExternalProperties { get; }

        public bool MatchesUml(string? umlType, IEnumerable<string> stereotypes) =>
            string.Equals(UmlType, umlType, StringComparison.OrdinalIgnoreCase) &&
            (Stereotype == null || stereotypes.Any(s => string.Equals(s, Stereotype, StringComparison.OrdinalIgnoreCase) || s.EndsWith("::" + Stereotype, StringComparison.OrdinalIgnoreCase)));

        public override string ToString() => $"{UmlType}{(Stereotype == null ? "" : $" <<{Stereotype}>>")} <-> {ExternalType}";
    }

    /// <summary>One UML property or tag and the item field it is copied to and from.</summary>
    public class PropertyMapping
    {
        public PropertyMapping(string umlName, string externalName)
        {
            UmlName = umlName;
            ExternalName = externalName;
        }

        public string UmlName { get; }
        public string ExternalName { get; }
    }

    public class MappingRule
    {
        public MappingRule(MatchingRule matchingRule, IReadOnlyList<PropertyMapping> properties)
        {
            MatchingRule = matchingRule;
            Properties = properties;
        }

        public MatchingRule MatchingRule { get; }
        public IReadOnlyList<PropertyMapping> Properties { get; }

        /// <summary>The link role of a link rule (its LinkField value), else null.</summary>
        public ExternalProperty? LinkField => MatchingRule.ExternalProperties.FirstOrDefault(p => p.Name == Map.LinkField);
    }

    public interface IMap
    {
        MappingOptions MappingOptions { get; }
        IReadOnlyList<MappingRule> Rules { get; }
        IReadOnlyList<MappingRule> LinkRules { get; }
        MappingRule? FindRuleForExternal(IReadOnlyIntermediateObject item);
        MappingRule? FindRuleForExternalType(string externalType);
        MappingRule? FindRuleForUml(string? umlType, IEnumerable<string> stereotypes);
        MappingRule? FindLinkRuleForExternal(string linkRole);
        MappingRule? FindLinkRuleForUml(string? umlType, IEnumerable<string> stereotypes);
        string ConvertValue(string umlName, string value);
    }

    /// <summary>The parsed mapping and the value converters of one conversion direction.</summary>
    public class Map : IMap
    {
        public const string LinkField = "linkField";

        private readonly IDictionary<string, Func<string, string>> _valueConverters;

        public Map(MappingOptions mappingOptions, IDictionary<string, Func<string, string>> valueConverters)
        {
            MappingOptions = mappingOptions;
            _valueConverters = valueConverters ?? new Dictionary<string, Func<string, string>>();
            var rules = new List<MappingRule>();
            var linkRules = new List<MappingRule>();
            if (!string.IsNullOrWhiteSpace(mappingOptions.MappingString))
            {
                foreach (XElement rule in XDocument.Parse(mappingOptions.MappingString).Root!.Elements())
                {
                    var matching = new MatchingRule((string?)rule.Attribute("umlType") ?? string.Empty, (string?)rule.Attribute("stereotype"),
                        (string?)rule.Attribute("externalType") ?? string.Empty,
                        rule.Elements("External").Select(e => new ExternalProperty((string)e.Attribute("name")!, (string?)e.Attribute("value") ?? string.Empty,
                            (bool?)e.Attribute("reverse") ?? false)).ToList());
                    var mapping = new MappingRule(matching, rule.Elements("Property").Select(p => new PropertyMapping((string)p.Attribute("uml")!, (string)p.Attribute("external")!)).ToList());
                    (rule.Name.LocalName == "LinkRule" ? linkRules : rules).Add(mapping);
                }
            }
            Rules = rules;
            LinkRules = linkRules;
        }

        public Map(string mappingString) : this(new MappingOptions(mappingString), new Dictionary<string, Func<string, string>>()) { }

        public MappingOptions MappingOptions { get; }
        public IReadOnlyList<MappingRule> Rules { get; }
        public IReadOnlyList<MappingRule> LinkRules { get; }

        /// <summary>The first rule of the item's type whose fixed fields all have the item's values.</summary>
        public MappingRule? FindRuleForExternal(IReadOnlyIntermediateObject item)
        {
            string? type = item.MetaInfo.GetInfoTag(MappingOptions.TypeTagName);
            return Rules.FirstOrDefault(r => string.Equals(r.MatchingRule.ExternalType, type, StringComparison.OrdinalIgnoreCase) &&
                r.MatchingRule.ExternalProperties.All(p => item.GetPropertyValue(p.Name, MappingOptions.ToolName) == p.Value));
        }

        public MappingRule? FindRuleForExternalType(string externalType) =>
            Rules.FirstOrDefault(r => string.Equals(r.MatchingRule.ExternalType, externalType, StringComparison.OrdinalIgnoreCase));

        public MappingRule? FindRuleForUml(string? umlType, IEnumerable<string> stereotypes) => FindBest(Rules, umlType, stereotypes);

        public MappingRule? FindLinkRuleForExternal(string linkRole) => LinkRules.FirstOrDefault(r => r.LinkField?.Value == linkRole);

        public MappingRule? FindLinkRuleForUml(string? umlType, IEnumerable<string> stereotypes) => FindBest(LinkRules, umlType, stereotypes);

        /// <summary>The value through the converter registered for the UML property, else unchanged.</summary>
        public string ConvertValue(string umlName, string value) =>
            _valueConverters.TryGetValue(umlName, out Func<string, string>? convert) ? convert(value) : value;

        /// <summary>A rule naming a stereotype the element has wins over one without a stereotype.</summary>
        private static MappingRule? FindBest(IEnumerable<MappingRule> rules, string? umlType, IEnumerable<string> stereotypes)
        {
            List<string> list = stereotypes.ToList();
            List<MappingRule> matching = rules.Where(r => r.MatchingRule.MatchesUml(umlType, list)).ToList();
            return matching.FirstOrDefault(r => r.MatchingRule.Stereotype != null) ?? matching.FirstOrDefault();
        }
    }
}
