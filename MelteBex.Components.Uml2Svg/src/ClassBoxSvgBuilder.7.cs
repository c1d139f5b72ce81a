/*
 * Holds small predicates, projections and label builders that serve as LINQ callbacks over the UML
 * model and over XML elements while class boxes are built. The attribute matchers compare an
 * attribute's name and value against strings from StringLookup.Lookup. The element-level checks
 * run Any over an element's attributes with one of those matchers. Several checks store their
 * matcher delegate in a field with ??= so it is created on first use and reused after that. Model
 * predicates cast their argument to IMyNamedElementExt or IMyPropertyExt, so passed elements must
 * implement those interfaces.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using MelteBex.Components.Uml2Svg;
using MelteBex.Components.Uml2Svg.Extensions;
using MelteBex.DataModels.MyUml.ProfilesApplication;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using MelteBex.DataModels.MyUml.Uml2.CompositeStructure;
using MelteBex.DataModels.MyUml.Uml2.Interactions;
using MelteBex.DataModels.MyUml.Uml2.Profiles;
using MelteBex.DataModels.MyUml.Uml2.StateMachines;

internal partial class ClassBoxSvgBuilder : DiagramComponentBase
{
    private sealed partial class SelectorCache
    {
        /// <summary>
        /// The string converts to an XName with no namespace, so an attribute that sits in a
        /// namespace does not match even when its local name and value are equal.
        /// </summary>
        internal bool IsMarkedAttribute(XAttribute attribute)
        {
            return attribute.Name == StringLookup.Lookup(30283) && attribute.Value == StringLookup.Lookup(30275);
        }

        /// <summary>
        /// Returns the tag value unchanged so it can be used as a Select projection over tagged
        /// values.
        /// </summary>
        internal string GetTaggedValueText2(ITaggedValue taggedValue)
        {
            return taggedValue.Value;
        }

        internal string GetTaggedValueLabel2(ITaggedValue taggedValue)
        {
            return taggedValue.Value;
        }

        /// <summary>
        /// Compares only LocalName, so the namespace is ignored, and then accepts either of two
        /// looked-up values; any other value, or a different local name, gives false.
        /// </summary>
        internal bool IsRecognizedAttribute(XAttribute attribute)
        {
            if (attribute.Name.LocalName != StringLookup.Lookup(30385))
            {
                return false;
            }

            var value = attribute.Value;
            return value == StringLookup.Lookup(30377) || value == StringLookup.Lookup(30366);
        }

        /// <summary>
        /// On the first call ??= stores a delegate to Instance.IsProfileAttribute in the field, and
        /// later calls reuse it; an element with no attributes returns false.
        /// </summary>
        internal bool ElementHasProfileAttribute(XElement element)
        {
            return element.Attributes().Any(ProfileAttributeFilter ??= Instance.IsProfileAttribute);
        }

        internal bool IsProfileAttribute(XAttribute attribute)
        {
            return attribute.Name == StringLookup.Lookup(30348) && attribute.Value == StringLookup.Lookup(30346);
        }

        internal string GetTaggedValueContent2(ITaggedValue taggedValue)
        {
            return taggedValue.Value;
        }

        /// <summary>
        /// Unlike the checks that compare the full XName, this one matches on LocalName, so an
        /// attribute qualified by any namespace can match.
        /// </summary>
        internal bool IsNamedAttributeMatch(XAttribute attribute)
        {
            return attribute.Name.LocalName == StringLookup.Lookup(30463) && attribute.Value == StringLookup.Lookup(30452);
        }

        /// <summary>
        /// EndsWith(string) with no comparison argument uses the current culture's comparison
        /// rules.
        /// </summary>
        internal bool EndsWithFirstSuffix(string text)
        {
            return text.EndsWith(StringLookup.Lookup(26652));
        }

        /// <summary>
        /// The cast throws InvalidCastException if the port does not also implement
        /// IMyNamedElementExt; the stereotype name is matched with ordinal comparison.
        /// </summary>
        internal bool IsPortStereotyped(IMyPort port)
        {
            return ((IMyNamedElementExt)port).HasStereotype(StringLookup.Lookup(26642), StringComparison.Ordinal);
        }

        internal string GetPortName(IMyPort port)
        {
            return port.Name;
        }

        /// <summary>
        /// Identity projection, used where a selector delegate is needed but the string should pass
        /// through as is.
        /// </summary>
        internal string AsIdentityText(string text)
        {
            return text;
        }

        /// <summary>
        /// The type part falls back to the lower-cased UmlType text when StereotypeString is null
        /// or empty; for example, with no stereotype and a UmlType that prints as "Activity", the
        /// pair is (Name, "activity").
        /// </summary>
        internal NameTypePair<string, string> BehaviorNameAndStereotype(IMyBehavior behavior)
        {
            var extended = (IMyNamedElementExt)behavior;
            var type = string.IsNullOrEmpty(extended.StereotypeString)
                ? extended.UmlType.ToString().ToLower()
                : extended.StereotypeString;
            return new NameTypePair<string, string>(behavior.Name, type);
        }

        /// <summary>
        /// Puts the type (Second) before the name (First) with no separator, so a pair ("Run",
        /// "activity") gives "activityRun".
        /// </summary>
        internal string JoinNameAndType(NameTypePair<string, string> pair)
        {
            return pair.Second + pair.First;
        }

        /// <summary>
        /// Builds an XHTML element that holds a nested element of the same name, carrying one
        /// attribute and the type text, followed by a text node made of a looked-up prefix and the
        /// name.
        /// </summary>
        internal XElement BuildPairElement(NameTypePair<string, string> pair)
        {
            return new XElement(DiagramGenerator.XHtmlNs + StringLookup.Lookup(26745),
                new XElement(DiagramGenerator.XHtmlNs + StringLookup.Lookup(26745),
                    new XAttribute(StringLookup.Lookup(26727), StringLookup.Lookup(26715)),
                    pair.Second),
                StringLookup.Lookup(26805) + pair.First);
        }

        internal bool IsStereotypedProperty(IMyProperty property)
        {
            return ((IMyNamedElementExt)property).HasStereotype(StringLookup.Lookup(27371), StringComparison.Ordinal);
        }

        /// <summary>
        /// If Type is null, the null-conditional yields null, and string concatenation treats it as
        /// empty, so the result is the name followed only by the separator.
        /// </summary>
        internal string PropertyLabelWithType(IMyProperty property)
        {
            return property.Name + StringLookup.Lookup(27742) + property.Type?.Name;
        }

        internal string AsText(string text)
        {
            return text;
        }

        internal bool EndsWithSecondSuffix(string text)
        {
            return text.EndsWith(StringLookup.Lookup(27727));
        }

        internal bool HasOtherStereotype(IMyProperty property)
        {
            return ((IMyNamedElementExt)property).HasStereotype(StringLookup.Lookup(27839), StringComparison.Ordinal);
        }

        /// <summary>
        /// Uses the first tagged value with the looked-up name; when there is none, tag?.Value is
        /// null and the label starts directly with the separator.
        /// </summary>
        internal string PropertyTaggedLabel(IMyProperty property)
        {
            var tag = ((IMyNamedElementExt)property).GetTaggedValueByName(StringLookup.Lookup(27814)).FirstOrDefault();
            return tag?.Value + StringLookup.Lookup(27776) + property.Name;
        }

        /// <summary>
        /// Calls the HasStereotype overload that takes a second argument, passed as null here, with
        /// ordinal name comparison.
        /// </summary>
        internal bool HasNamedStereotype(IMyNamedElement element)
        {
            return ((IMyNamedElementExt)element).HasStereotype(StringLookup.Lookup(27778), null, StringComparison.Ordinal);
        }

        /// <summary>
        /// Same lazy delegate caching as the other element checks, here reusing
        /// IsExtensionAttribute.
        /// </summary>
        internal bool ElementHasExtensionAttribute(XElement element)
        {
            return element.Attributes().Any(ExtensionAttributeFilter ??= Instance.IsExtensionAttribute);
        }

        internal bool IsExtensionAttribute(XAttribute attribute)
        {
            // The name must match exactly, but the value only has to contain the looked-up
            // substring.
            return attribute.Name == StringLookup.Lookup(27879) && attribute.Value.Contains(StringLookup.Lookup(27871));
        }

        /// <summary>
        /// Both conditions must hold: an exact stereotype name and a qualified-name prefix;
        /// StartsWith(string) is culture-sensitive.
        /// </summary>
        internal bool IsQualifiedStereotype(IMyStereotype stereotype)
        {
            return stereotype.Name == StringLookup.Lookup(27846) && stereotype.QualifiedName.StartsWith(StringLookup.Lookup(27964));
        }

        internal bool IsNotDerivedProperty(IMyProperty property)
        {
            return ((IMyPropertyExt)property).PropertyKind != PropertyKinds.Derived;
        }

        /// <summary>
        /// The lambda captures the factory, which holds the property, and Select is lazy, so each
        /// entry is made from one stereotype only when the result is enumerated; a property with no
        /// stereotypes yields an empty sequence. The keyed entries then feed GetPairKey,
        /// GetGroupKey and GetPairProperty for grouping.
        /// </summary>
        internal IEnumerable<KeyedProperty<string, IMyProperty>> GroupPropertiesByStereotype(IMyProperty property)
        {
            var factory = new PropertyEntryFactory();
            factory.Property = property;
            return ((IMyNamedElementExt)factory.Property).Stereotypes.Select(stereotype => factory.MakeStereotypeEntry(stereotype));
        }

        internal string GetPairKey(KeyedProperty<string, IMyProperty> pair)
        {
            return pair.Left;
        }

        internal string GetGroupKey(IGrouping<string, KeyedProperty<string, IMyProperty>> group)
        {
            return group.Key;
        }

        internal IMyProperty GetPairProperty(KeyedProperty<string, IMyProperty> pair)
        {
            return pair.Right;
        }

        /// <summary>
        /// A property counts as plain only when it has no Stereotype and GetFirstTaggedValue
        /// returns null for it.
        /// </summary>
        internal bool IsPlainProperty(IMyProperty property)
        {
            return ((IMyNamedElementExt)property).Stereotype == null && GetFirstTaggedValue(property) == null;
        }

        /// <summary>
        /// A missing type counts as not marked, and the short-circuit keeps the cast from being
        /// applied to a null type.
        /// </summary>
        internal bool IsTypeNotMarked(IMyProperty property)
        {
            return property.Type == null
                || !((IMyNamedElementExt)property.Type).HasStereotype(StringLookup.Lookup(27962), null, StringComparison.Ordinal);
        }

        /// <summary>
        /// Requires both the Association kind and at least one tagged value as reported by
        /// GetFirstTaggedValue.
        /// </summary>
        internal bool IsTaggedPropertyKindThree(IMyProperty property)
        {
            return ((IMyPropertyExt)property).PropertyKind == PropertyKinds.Association && GetFirstTaggedValue(property) != null;
        }

        /// <summary>
        /// Order of checks: ports are excluded first, then properties that carry the looked-up
        /// stereotype themselves; only after that is the type's own stereotype checked, and a null
        /// type gives false.
        /// </summary>
        internal bool IsPortWithStereotypedType(IMyProperty property)
        {
            if (property is IMyPort)
            {
                return false;
            }

            if (((IMyNamedElementExt)property).HasStereotype(StringLookup.Lookup(27942), null, StringComparison.Ordinal))
            {
                return false;
            }

            return property.Type != null
                && ((IMyNamedElementExt)property.Type).HasStereotype(StringLookup.Lookup(27915), null, StringComparison.Ordinal);
        }

        internal bool IsNamedStereotypeProperty(IMyProperty property)
        {
            return ((IMyNamedElementExt)property).HasStereotype(StringLookup.Lookup(28023), null, StringComparison.Ordinal);
        }

        /// <summary>
        /// Lazily caches IsSourceAttribute in its field, then tests each attribute until one
        /// matches.
        /// </summary>
        internal bool ElementHasSourceAttribute(XElement element)
        {
            return element.Attributes().Any(SourceAttributeFilter ??= Instance.IsSourceAttribute);
        }

        internal bool IsSourceAttribute(XAttribute attribute)
        {
            return attribute.Name == StringLookup.Lookup(27988) && attribute.Value == StringLookup.Lookup(27986);
        }

        /// <summary>
        /// Lazily caches IsTargetAttribute in the same way as the source check.
        /// </summary>
        internal bool ElementHasTargetAttribute(XElement element)
        {
            return element.Attributes().Any(TargetAttributeFilter ??= Instance.IsTargetAttribute);
        }

        internal bool IsTargetAttribute(XAttribute attribute)
        {
            return attribute.Name == StringLookup.Lookup(27973) && attribute.Value == StringLookup.Lookup(28094);
        }

        /// <summary>
        /// Surrounds the element name with a looked-up opening string and a looked-up closing
        /// string.
        /// </summary>
        internal string WrapNameInBrackets(IMyNamedElement element)
        {
            return StringLookup.Lookup(28081) + element.Name + StringLookup.Lookup(28131);
        }

        internal string TaggedValueDisplay(ITaggedValue taggedValue)
        {
            return taggedValue.Value;
        }

        internal string WrapConstraintName(IMyConstraint constraint)
        {
            return StringLookup.Lookup(28125) + constraint.Name + StringLookup.Lookup(28127);
        }

        internal string GetTaggedValueValue(ITaggedValue taggedValue)
        {
            return taggedValue.Value;
        }

        /// <summary>
        /// Only Local transitions that have a Behavior pass, so GetTransitionBehavior, applied
        /// after this filter, returns a non-null value.
        /// </summary>
        internal bool HasBehaviorTransition(IMyTransition transition)
        {
            return transition.Kind == TransitionKind.Local && transition.Behavior != null;
        }

        internal IMyNamedElement GetTransitionBehavior(IMyTransition transition)
        {
            return transition.Behavior;
        }

        internal XElement BuildTextElement(string text)
        {
            return new XElement(DiagramGenerator.XHtmlNs + StringLookup.Lookup(28121), text);
        }

        internal string GetTaggedValueRaw2(ITaggedValue taggedValue)
        {
            return taggedValue.Value;
        }

        /// <summary>
        /// Takes the first owned IMyTimeObservation; when there is none, observation?.Name is null
        /// and the label ends right after the separator.
        /// </summary>
        internal string OccurrenceTimeLabel(IMyOccurrenceSpecification occurrence)
        {
            var observation = occurrence.OwnedElements.OfType<IMyTimeObservation>().FirstOrDefault();
            return occurrence.Name + StringLookup.Lookup(28123) + observation?.Name;
        }

        internal string GetTaggedValueBody(ITaggedValue taggedValue)
        {
            return taggedValue.Value;
        }

        /// <summary>
        /// Drops tags whose name starts with any of three looked-up prefixes and tags whose value
        /// is null or empty, so only named tags with text are shown.
        /// </summary>
        internal bool IsDisplayableTag(ITaggedValue taggedValue)
        {
            return !taggedValue.Name.StartsWith(StringLookup.Lookup(28119))
                && !taggedValue.Name.StartsWith(StringLookup.Lookup(28100))
                && !taggedValue.Name.StartsWith(StringLookup.Lookup(28214))
                && !string.IsNullOrEmpty(taggedValue.Value);
        }

        internal string GetTagName(ITaggedValue taggedValue)
        {
            return taggedValue.Name;
        }

        internal string GetTagValueText(ITaggedValue taggedValue)
        {
            return taggedValue.Value;
        }

        internal bool IsQualifiedNameStereotype(IMyStereotype stereotype)
        {
            return stereotype.QualifiedName.StartsWith(StringLookup.Lookup(28188));
        }

        internal string GetTagTextA(ITaggedValue taggedValue)
        {
            return taggedValue.Value;
        }

        internal string GetTagTextB(ITaggedValue taggedValue)
        {
            return taggedValue.Value;
        }

        internal string GetTagTextC(ITaggedValue taggedValue)
        {
            return taggedValue.Value;
        }

        internal string GetTagTextD(ITaggedValue taggedValue)
        {
            return taggedValue.Value;
        }

        /// <summary>
        /// Trims the stereotype name from ContentExtensions so that leading or trailing spaces do
        /// not split otherwise equal group keys.
        /// </summary>
        internal string GetPropertyStereotypeLabel(IMyProperty property)
        {
            return ContentExtensions.GetStereotypeName(property).Trim();
        }

        internal string GetPropertyGroupKey(IGrouping<string, IMyProperty> group)
        {
            return group.Key;
        }

        internal string GetPropertyName(IMyProperty property)
        {
            return property.Name;
        }

        internal string GetPropertyNameAlt(IMyProperty property)
        {
            return property.Name;
        }

        /// <summary>
        /// Whitespace-only text counts as blank here, not only null or empty text.
        /// </summary>
        internal bool HasNonBlankText(string text)
        {
            return !string.IsNullOrWhiteSpace(text);
        }

        internal string AsTextB(string text)
        {
            return text;
        }

        internal string GetPropertyNameB(IMyProperty property)
        {
            return property.Name;
        }

        internal bool HasNonBlankTextB(string text)
        {
            return !string.IsNullOrWhiteSpace(text);
        }

        internal string AsTextC(string text)
        {
            return text;
        }

        internal string GetTagTextE(ITaggedValue taggedValue)
        {
            return taggedValue.Value;
        }

        internal string GetTagTextF(ITaggedValue taggedValue)
        {
            return taggedValue.Value;
        }

        internal string GetTagTextG(ITaggedValue taggedValue)
        {
            return taggedValue.Value;
        }

        internal string GetTagTextH(ITaggedValue taggedValue)
        {
            return taggedValue.Value;
        }

        /// <summary>
        /// An operation without the looked-up tag counts as not hidden; with the tag, it is hidden
        /// when the tag value contains the looked-up marker.
        /// </summary>
        internal bool IsNotHiddenOperation(IMyOperation operation)
        {
            var tag = ((IMyNamedElementExt)operation).GetTaggedValueByName(StringLookup.Lookup(28183)).FirstOrDefault();
            if (tag == null)
            {
                return true;
            }

            return !tag.Value.Contains(StringLookup.Lookup(28281));
        }

        internal string GetOperationStereotypeLabel(IMyOperation operation)
        {
            return ContentExtensions.GetStereotypeName(operation).Trim();
        }

        internal string GetOperationGroupKey(IGrouping<string, IMyOperation> group)
        {
            return group.Key;
        }

        internal string GetOperationName(IMyOperation operation)
        {
            return operation.Name;
        }

        /// <summary>
        /// The opposite default to IsNotHiddenOperation: a missing tag gives false, and only a tag
        /// value containing the marker gives true.
        /// </summary>
        internal bool HasOperationTag(IMyOperation operation)
        {
            var tag = ((IMyNamedElementExt)operation).GetTaggedValueByName(StringLookup.Lookup(28269)).FirstOrDefault();
            if (tag == null)
            {
                return false;
            }

            return tag.Value.Contains(StringLookup.Lookup(28247));
        }

        /// <summary>
        /// Only Out and Return parameters get the looked-up suffix after the type; In and InOut
        /// parameters show the bare type text.
        /// </summary>
        internal string FormatParameterType(IMyParameter parameter)
        {
            var type = ContentExtensions.TypeString(parameter);
            var isOutgoing = parameter.Direction is ParameterDirectionKinds.Out or ParameterDirectionKinds.Return;
            return type + (isOutgoing ? StringLookup.Lookup(28235) : "");
        }

        /// <summary>
        /// Builds name, separator and type, then adds the suffix only for Out and Return
        /// parameters, matching the rule in FormatParameterType.
        /// </summary>
        internal string FormatParameter(IMyParameter parameter)
        {
            var name = parameter.Name;
            var type = ContentExtensions.TypeString(parameter);
            var isOutgoing = parameter.Direction is ParameterDirectionKinds.Out or ParameterDirectionKinds.Return;
            return name + StringLookup.Lookup(28229) + type + (isOutgoing ? StringLookup.Lookup(28224) : "");
        }

        internal string GetParameterName(IMyParameter parameter)
        {
            return parameter.Name;
        }

        /// <summary>
        /// Keeps every tag whose value differs from one looked-up string, including tags with a
        /// null value.
        /// </summary>
        internal bool IsNotEmptyTag(ITaggedValue taggedValue)
        {
            return taggedValue.Value != StringLookup.Lookup(28226);
        }

        internal string GetTagTextI(ITaggedValue taggedValue)
        {
            return taggedValue.Value;
        }

        /// <summary>
        /// Lazily caches IsLinkAttribute, following the same pattern as the other element checks.
        /// </summary>
        internal bool ElementHasLinkAttribute(XElement element)
        {
            return element.Attributes().Any(LinkAttributeFilter ??= Instance.IsLinkAttribute);
        }

        internal bool IsLinkAttribute(XAttribute attribute)
        {
            return attribute.Name == StringLookup.Lookup(28345) && attribute.Value == StringLookup.Lookup(28340);
        }

        /// <summary>
        /// Matches on LocalName, so the element's namespace does not matter.
        /// </summary>
        internal bool IsLocalNameElement(XElement element)
        {
            return element.Name.LocalName == StringLookup.Lookup(28333);
        }

        /// <summary>
        /// Lazily caches IsModelAttribute in its field and stops at the first attribute that
        /// matches.
        /// </summary>
        internal bool ElementHasModelAttribute(XElement element)
        {
            return element.Attributes().Any(ModelAttributeFilter ??= Instance.IsModelAttribute);
        }

        internal bool IsModelAttribute(XAttribute attribute)
        {
            return attribute.Name == StringLookup.Lookup(28331) && attribute.Value == StringLookup.Lookup(28321);
        }

        /// <summary>
        /// Returns the entry's Sequence so attribute entries can be ordered by it.
        /// </summary>
        internal int GetIndexValue(EaSpecificsReader.AttributeEntry entry)
        {
            return entry.Sequence;
        }

        /// <summary>
        /// Also returns Sequence, here for connector entries.
        /// </summary>
        internal int GetSizeValue(EaSpecificsReader.ConnectorEntry entry)
        {
            return entry.Sequence;
        }

        internal string GetTagTextJ(ITaggedValue taggedValue)
        {
            return taggedValue.Value;
        }

        internal string GetTagTextK(ITaggedValue taggedValue)
        {
            return taggedValue.Value;
        }

        /// <summary>
        /// Exact, case-sensitive name equality with one looked-up string.
        /// </summary>
        internal bool IsNamedClass(IMyClass @class)
        {
            return @class.Name == StringLookup.Lookup(28302);
        }

        /// <summary>
        /// Reads the text of the first tagged value with the looked-up name; no tag (null text) or
        /// non-numeric text gives 0, so "12" yields 12 while "abc" yields 0. The selector delegate
        /// is cached in a field the same way as the attribute filters.
        /// </summary>
        internal int ParseClassTagInt(IMyClass @class)
        {
            var taggedValues = ((IMyNamedElementExt)@class).GetTaggedValueByName(StringLookup.Lookup(28295), null);
            var selector = TaggedValueTextSelector ??= Instance.GetTagTextL;
            return int.TryParse(taggedValues.Select(selector).FirstOrDefault(), out var result) ? result : 0;
        }

        internal string GetTagTextL(ITaggedValue taggedValue)
        {
            return taggedValue.Value;
        }

        internal string GetTagTextM(ITaggedValue taggedValue)
        {
            return taggedValue.Value;
        }

        /// <summary>
        /// Groups[1] is the first capturing group; if that group did not take part in the match,
        /// Value is an empty string.
        /// </summary>
        internal string GetFirstGroup(Match match)
        {
            return match.Groups[1].Value;
        }

        /// <summary>
        /// Returns the second capturing group's text, which is empty when that group did not match.
        /// </summary>
        internal string GetSecondGroup(Match match)
        {
            return match.Groups[2].Value;
        }

        /// <summary>
        /// Same exact-name check as IsNamedClass, but against a different looked-up name.
        /// </summary>
        internal bool IsNamedClassB(IMyClass @class)
        {
            return @class.Name == StringLookup.Lookup(28387);
        }
    }
}
