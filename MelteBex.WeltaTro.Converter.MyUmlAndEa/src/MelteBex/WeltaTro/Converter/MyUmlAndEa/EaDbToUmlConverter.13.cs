/*
 * Provides the single-purpose predicates, projections and captured-state holders that the
 * EA-to-UML converter uses as delegate targets. DelegateCache holds stateless checks on
 * intermediate objects, references, tags and regex matches. Most of these read one property by two
 * lookup keys and compare it with a fixed StringTable string, or compare a reference's endpoints
 * and group name. The small sealed classes carry state in public fields, such as conversion data,
 * an owner object, or an expected key or value, and these fields must be assigned before any of
 * their methods run. ObjectContext also reaches into the converter's source repository and error
 * list, and it decides which builder an interaction end updates.
 */
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.WeltaTro.Common;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Extensions;
using MelteBex.WeltaTro.Converters;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.ErrorHandling;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using MelteBex.DataModels.WeltaTro.MetaData;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa
{
    public partial class EaDbToUmlConverter : UmlTypeConverter<ToUmlConversionData>
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Returns true for any non-null object; IsObjectAvailable and IsObjectPresentCheck
            /// perform the same test.
            /// </summary>
            internal bool IsObjectPresent(IIntermediateObject element)
            {
                return element != null;
            }

            /// <summary>
            /// Passes string.Empty as the last argument, as ReadCaptionProperty does, whereas
            /// ReadTypeProperty passes null.
            /// </summary>
            internal string ReadNameProperty(IIntermediateObject element)
            {
                return element.GetPropertyValue(global::StringTable.ResolveString(19871), global::StringTable.ResolveString(19849), string.Empty);
            }

            /// <summary>
            /// Only the vsd member of the pair is tested; the key half is ignored.
            /// </summary>
            internal bool IsLookupEmpty(global::KeyedValue<string, IIntermediateObject> entry)
            {
                return entry.vsd == null;
            }

            /// <summary>
            /// Projection from a reference to its Target identifier; GetReferenceDestination,
            /// GetReferenceEnd, GetReferenceTargetEnd and GetReferenceTargetKey return the same
            /// value.
            /// </summary>
            internal Identifier GetReferenceTarget(IntermediateReference reference)
            {
                return reference.Target;
            }

            /// <summary>
            /// Passes null rather than string.Empty as the final argument, unlike the name and
            /// caption readers.
            /// </summary>
            internal string ReadTypeProperty(IIntermediateObject element)
            {
                return element.GetPropertyValue(global::StringTable.ResolveString(19852), global::StringTable.ResolveString(19880), null);
            }

            /// <summary>
            /// Both tests must hold: the name needs the first fixed string at its start and the
            /// second at its end. With no StringComparison argument, both calls use
            /// culture-sensitive comparison, and a null Name throws.
            /// </summary>
            internal bool IsPrefixedTag(IIntermediateTag tag)
            {
                return tag.Name.StartsWith(global::StringTable.ResolveString(19875))
                       && tag.Name.EndsWith(global::StringTable.ResolveString(19538));
            }

            internal string GetTagValue2(IIntermediateTag tag)
            {
                return tag.Value;
            }

            /// <summary>
            /// The same property is read twice, once per comparison, and the method returns true
            /// only when its value equals neither fixed string.
            /// </summary>
            internal bool IsNotSpecialKind(IIntermediateObject element)
            {
                return element.GetPropertyValue(global::StringTable.ResolveString(19528), global::StringTable.ResolveString(19522), "") != global::StringTable.ResolveString(19577)
                       && element.GetPropertyValue(global::StringTable.ResolveString(19528), global::StringTable.ResolveString(19522), "") != global::StringTable.ResolveString(19562);
            }

            /// <summary>
            /// String == is ordinal and case-sensitive; a null GroupName yields false instead of
            /// throwing.
            /// </summary>
            internal bool IsGroupNamed(IntermediateReference reference)
            {
                return reference.GroupName == global::StringTable.ResolveString(19487);
            }

            /// <summary>
            /// Both properties share the second lookup key, and each must equal its own fixed
            /// string. Because &amp;&amp; short-circuits, the second property is not read when the
            /// first differs.
            /// </summary>
            internal bool IsOwnedConnector(IIntermediateObject element)
            {
                return element.GetPropertyValue(global::StringTable.ResolveString(19474), global::StringTable.ResolveString(19465), "") == global::StringTable.ResolveString(19468)
                       && element.GetPropertyValue(global::StringTable.ResolveString(19515), global::StringTable.ResolveString(19465), "") == global::StringTable.ResolveString(19518);
            }

            internal string ReadGuidProperty(IIntermediateObject element)
            {
                return element.GetPropertyValue(global::StringTable.ResolveString(19489), global::StringTable.ResolveString(19677), "");
            }

            /// <summary>
            /// Same two-property pattern as IsOwnedConnector, with its own keys and expected
            /// values.
            /// </summary>
            internal bool IsSpecificClassifier(IIntermediateObject element)
            {
                return element.GetPropertyValue(global::StringTable.ResolveString(19664), global::StringTable.ResolveString(19671), "") == global::StringTable.ResolveString(19658)
                       && element.GetPropertyValue(global::StringTable.ResolveString(19705), global::StringTable.ResolveString(19671), "") == global::StringTable.ResolveString(19708);
            }

            /// <summary>
            /// This member, IsIdentifierPresentTwo through Twelve, and IsIdentifierSetX, Y, Z and W
            /// all make the same comparison; an element with Identifier.Empty gives false.
            /// </summary>
            internal bool IsIdentifierPresent(Identifier identifier)
            {
                return identifier != Identifier.Empty;
            }

            internal bool IsIdentifierPresentTwo(Identifier identifier)
            {
                return identifier != Identifier.Empty;
            }

            internal bool IsIdentifierPresentThree(Identifier identifier)
            {
                return identifier != Identifier.Empty;
            }

            internal bool IsIdentifierPresentFour(Identifier identifier)
            {
                return identifier != Identifier.Empty;
            }

            internal bool IsIdentifierPresentFive(Identifier identifier)
            {
                return identifier != Identifier.Empty;
            }

            internal bool IsIdentifierPresentSix(Identifier identifier)
            {
                return identifier != Identifier.Empty;
            }

            internal bool IsIdentifierPresentSeven(Identifier identifier)
            {
                return identifier != Identifier.Empty;
            }

            internal bool IsIdentifierPresentEight(Identifier identifier)
            {
                return identifier != Identifier.Empty;
            }

            internal bool IsIdentifierPresentNine(Identifier identifier)
            {
                return identifier != Identifier.Empty;
            }

            internal bool IsIdentifierPresentTen(Identifier identifier)
            {
                return identifier != Identifier.Empty;
            }

            internal bool IsIdentifierPresentEleven(Identifier identifier)
            {
                return identifier != Identifier.Empty;
            }

            internal bool IsIdentifierPresentTwelve(Identifier identifier)
            {
                return identifier != Identifier.Empty;
            }

            /// <summary>
            /// Pairs the element with the words of one tag, whose name PrependWithDelimiter builds
            /// from three fixed strings. Splitting on a single space with RemoveEmptyEntries drops
            /// runs of spaces: a value "A  B " gives ["A", "B"], and an empty value gives an empty
            /// array, which HasNoTags reports. Tabs and other white space are not separators.
            /// </summary>
            internal CandidateObject ReadSplitTags(IIntermediateObject element)
            {
                var candidate = new CandidateObject();
                candidate.TargetObject = element;
                candidate.Names = element.GetTagValue(
                        global::DelimitedStringExtensions.PrependWithDelimiter(global::StringTable.ResolveString(19695), global::StringTable.ResolveString(19600), global::StringTable.ResolveString(19587)),
                        string.Empty)
                    .Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                return candidate;
            }

            /// <summary>
            /// Relies on Names having been set, as ReadSplitTags does; a candidate whose Names is
            /// null would throw here.
            /// </summary>
            internal bool HasNoTags(CandidateObject candidate)
            {
                return candidate.Names.Length == 0;
            }

            internal bool IsObjectAvailable(IIntermediateObject element)
            {
                return element != null;
            }

            internal string ReadCaptionProperty(IIntermediateObject element)
            {
                return element.GetPropertyValue(global::StringTable.ResolveString(19588), global::StringTable.ResolveString(19646), string.Empty);
            }

            /// <summary>
            /// Projection to the reference's Source; GetReferenceOrigin returns the same value.
            /// </summary>
            internal Identifier GetReferenceSource(IntermediateReference reference)
            {
                return reference.Source;
            }

            internal Identifier GetReferenceDestination(IntermediateReference reference)
            {
                return reference.Target;
            }

            /// <summary>
            /// The null test comes first, so GetEaTable and GetEaType are only called on a real
            /// object. Both the Object table and the Class type must match.
            /// </summary>
            internal bool IsEaClassElement(IIntermediateObject element)
            {
                return element != null
                       && element.GetEaTable() == EaTable.Object
                       && element.GetEaType() == AllEaTypes.Class;
            }

            /// <summary>
            /// Same projection as GetObjectKey.
            /// </summary>
            internal Identifier GetObjectIdentifier(IIntermediateObject element)
            {
                return element.Identifier;
            }

            internal Identifier GetReferenceOrigin(IntermediateReference reference)
            {
                return reference.Source;
            }

            internal Identifier GetReferenceEnd(IntermediateReference reference)
            {
                return reference.Target;
            }

            internal Identifier GetReferenceTargetEnd(IntermediateReference reference)
            {
                return reference.Target;
            }

            /// <summary>
            /// Turns one capture into its first character and the text after the first '='. For
            /// "X=12" this gives ('X', "12"); for "X=1=2", Split yields three parts and only "1" is
            /// kept. An empty capture, or one without '=', throws IndexOutOfRangeException, so the
            /// pattern must rule both out.
            /// </summary>
            internal KeyValuePair<char, string> ParseCaptureEntry(Capture capture)
            {
                return new KeyValuePair<char, string>(capture.Value[0], capture.Value.Split('=')[1]);
            }

            /// <summary>
            /// The char comparison is exact, so lowercase 'x' does not match; IsKeyY works the same
            /// way for 'Y'.
            /// </summary>
            internal bool IsKeyX(KeyValuePair<char, string> pair)
            {
                return pair.Key == 'X';
            }

            internal bool IsKeyY(KeyValuePair<char, string> pair)
            {
                return pair.Key == 'Y';
            }

            /// <summary>
            /// Group 1 becomes the key and group 2 the value. A group that did not take part in the
            /// match gives an empty string, not null.
            /// </summary>
            internal KeyValuePair<string, string> ParseMatchPair(Match match)
            {
                return new KeyValuePair<string, string>(match.Groups[1].Value, match.Groups[2].Value);
            }

            /// <summary>
            /// Collects every capture of group 2, not only its last value. For example, a match
            /// whose group 2 captured "X=1" and then "Y=2" yields the key with [('X', "1"), ('Y',
            /// "2")]. CaptureSelector is assigned from Instance only when it is still null and is
            /// reused on later calls.
            /// </summary>
            internal KeyValuePair<string, List<KeyValuePair<char, string>>> ParseMatchGroups(Match match)
            {
                var key = match.Groups[1].Value;
                var captures = match.Groups[2].Captures.OfType<Capture>();
                if (CaptureSelector == null)
                {
                    CaptureSelector = Instance.ParseCaptureEntryAlt;
                }

                return new KeyValuePair<string, List<KeyValuePair<char, string>>>(key, captures.Select(CaptureSelector).ToList());
            }

            /// <summary>
            /// Identical parsing to ParseCaptureEntry, with the same requirement that the capture
            /// is non-empty and contains '='.
            /// </summary>
            internal KeyValuePair<char, string> ParseCaptureEntryAlt(Capture capture)
            {
                return new KeyValuePair<char, string>(capture.Value[0], capture.Value.Split('=')[1]);
            }

            /// <summary>
            /// Passes null as the last argument and compares the result with one fixed string using
            /// ordinal equality.
            /// </summary>
            internal bool ReadFlagProperty(IIntermediateObject element)
            {
                return element.GetPropertyValue(global::StringTable.ResolveString(19637), global::StringTable.ResolveString(19628), null) == global::StringTable.ResolveString(19619);
            }

            /// <summary>
            /// Unlike the other readers, this method calls GetProperty and reads Value directly, so
            /// a null result from GetProperty throws NullReferenceException here.
            /// </summary>
            internal bool HasPropertyValueMatch(IIntermediateObject element)
            {
                return element.GetProperty(global::StringTable.ResolveString(20305), global::StringTable.ResolveString(20308)).Value == global::StringTable.ResolveString(20299);
            }

            /// <summary>
            /// True when GroupName equals either of two fixed strings.
            /// </summary>
            internal bool IsGroupOneOfTwo(IntermediateReference reference)
            {
                return reference.GroupName == global::StringTable.ResolveString(20346)
                       || reference.GroupName == global::StringTable.ResolveString(20339);
            }

            internal bool IsObjectPresentCheck(IIntermediateObject element)
            {
                return element != null;
            }

            /// <summary>
            /// Appends a fixed suffix to a named group's value. A group missing from the match
            /// contributes an empty string, so the result is then only the suffix.
            /// </summary>
            internal string BuildSuffixedGroup(Match match)
            {
                return match.Groups[global::StringTable.ResolveString(20328)].Value + global::StringTable.ResolveString(20325);
            }

            /// <summary>
            /// For a name that is not a group of the pattern, or a group that did not match, Groups
            /// returns a group whose Value is an empty string; GetGroupValueTwo behaves the same
            /// way.
            /// </summary>
            internal string GetGroupValueOne(Match match)
            {
                return match.Groups[global::StringTable.ResolveString(20327)].Value;
            }

            internal string GetGroupValueTwo(Match match)
            {
                return match.Groups[global::StringTable.ResolveString(20252)].Value;
            }

            /// <summary>
            /// IsExtendedValueA through F each read a property with GetPropertyValueEx instead of
            /// GetPropertyValue, then compare it with their own fixed string.
            /// </summary>
            internal bool IsExtendedValueA(IIntermediateObject element)
            {
                return element.GetPropertyValueEx(global::StringTable.ResolveString(20242), global::StringTable.ResolveString(20237), string.Empty) == global::StringTable.ResolveString(20224);
            }

            internal bool IsExtendedValueB(IIntermediateObject element)
            {
                return element.GetPropertyValueEx(global::StringTable.ResolveString(20280), global::StringTable.ResolveString(20275), string.Empty) == global::StringTable.ResolveString(20278);
            }

            internal bool IsIdentifierSetX(Identifier identifier)
            {
                return identifier != Identifier.Empty;
            }

            internal bool IsExtendedValueC(IIntermediateObject element)
            {
                return element.GetPropertyValueEx(global::StringTable.ResolveString(20269), global::StringTable.ResolveString(20260), string.Empty) == global::StringTable.ResolveString(20443);
            }

            internal bool IsIdentifierSetY(Identifier identifier)
            {
                return identifier != Identifier.Empty;
            }

            internal bool IsExtendedValueD(IIntermediateObject element)
            {
                return element.GetPropertyValueEx(global::StringTable.ResolveString(20446), global::StringTable.ResolveString(20425), string.Empty) == global::StringTable.ResolveString(20428);
            }

            internal bool IsIdentifierSetZ(Identifier identifier)
            {
                return identifier != Identifier.Empty;
            }

            internal bool IsExtendedValueE(IIntermediateObject element)
            {
                return element.GetPropertyValueEx(global::StringTable.ResolveString(20476), global::StringTable.ResolveString(20471), string.Empty) == global::StringTable.ResolveString(20458);
            }

            internal bool IsIdentifierSetW(Identifier identifier)
            {
                return identifier != Identifier.Empty;
            }

            internal Identifier GetObjectKey(IIntermediateObject element)
            {
                return element.Identifier;
            }

            /// <summary>
            /// Removes only leading and trailing white space; a null text throws.
            /// </summary>
            internal string TrimText(string text)
            {
                return text.Trim();
            }

            /// <summary>
            /// Ordinal, case-sensitive prefix test on the property name.
            /// </summary>
            internal bool IsPropertyNamedPrefix(IntermediateProperty property)
            {
                return property.Name.StartsWith(global::StringTable.ResolveString(20380), StringComparison.Ordinal);
            }

            internal bool IsGroupNamedAlt(IntermediateReference reference)
            {
                return reference.GroupName == global::StringTable.ResolveString(20375);
            }

            /// <summary>
            /// Calls Equals on the key, so a null Key throws, whereas the == comparisons on group
            /// names would just return false.
            /// </summary>
            internal bool HasMatchingKey(global::PropertyEntry entry)
            {
                return entry.Key.Equals(global::StringTable.ResolveString(20362));
            }

            internal Identifier GetReferenceTargetKey(IntermediateReference reference)
            {
                return reference.Target;
            }

            /// <summary>
            /// With no StringComparison argument, this StartsWith is culture-sensitive, while
            /// StartsWithPrefixB and DoesNotStartWithPrefix compare ordinally.
            /// </summary>
            internal bool StartsWithPrefixA(string text)
            {
                return text.StartsWith(global::StringTable.ResolveString(20353));
            }

            internal bool IsExtendedValueF(IIntermediateObject element)
            {
                return element.GetPropertyValueEx(global::StringTable.ResolveString(20413), global::StringTable.ResolveString(20404), string.Empty) == global::StringTable.ResolveString(20395);
            }

            internal bool StartsWithPrefixB(string text)
            {
                return text.StartsWith(global::StringTable.ResolveString(20385), StringComparison.Ordinal);
            }

            /// <summary>
            /// Negation of an ordinal prefix test.
            /// </summary>
            internal bool DoesNotStartWithPrefix(string text)
            {
                return !text.StartsWith(global::StringTable.ResolveString(20057), StringComparison.Ordinal);
            }

            internal bool IsGroupNamedB(IntermediateReference reference)
            {
                return reference.GroupName == global::StringTable.ResolveString(20049);
            }
        }

        /// <summary>
        /// Carries the conversion data for two reference filters, and ConversionData must be
        /// assigned before either runs. A reference passes only when its Source is the converted
        /// object's identifier and its group name equals that filter's fixed string.
        /// </summary>
        private sealed class PinConversionState
        {
            public ToUmlConversionData ConversionData;

            internal bool IsSourceOwnedGroupA(IntermediateReference reference)
            {
                return reference.Source == ConversionData.Identifier
                       && reference.GroupName == global::StringTable.ResolveString(20045);
            }

            internal bool IsSourceOwnedGroupB(IntermediateReference reference)
            {
                return reference.Source == ConversionData.Identifier
                       && reference.GroupName == global::StringTable.ResolveString(20039);
            }
        }

        /// <summary>
        /// Same shape as PinConversionState, with two further group names.
        /// </summary>
        private sealed class ConversionContext
        {
            public ToUmlConversionData ConversionData;

            internal bool IsSourceOwnedGroupC(IntermediateReference reference)
            {
                return reference.Source == ConversionData.Identifier
                       && reference.GroupName == global::StringTable.ResolveString(20090);
            }

            internal bool IsSourceOwnedGroupD(IntermediateReference reference)
            {
                return reference.Source == ConversionData.Identifier
                       && reference.GroupName == global::StringTable.ResolveString(20081);
            }
        }

        /// <summary>
        /// Single-filter variant of the same source-and-group check.
        /// </summary>
        private sealed class SourceFilterThree
        {
            public ToUmlConversionData ConversionData;

            internal bool IsSourceOwnedGroupE(IntermediateReference reference)
            {
                return reference.Source == ConversionData.Identifier
                       && reference.GroupName == global::StringTable.ResolveString(20084);
            }
        }

        /// <summary>
        /// Holds the key to look for. MatchesKey uses ordinal, case-sensitive string equality, for
        /// example on pairs built by ParseMatchPair.
        /// </summary>
        private sealed class KeyMatcher
        {
            public string ExpectedKey;

            internal bool MatchesKey(KeyValuePair<string, string> pair)
            {
                return pair.Key == ExpectedKey;
            }
        }

        /// <summary>
        /// Bundles the converter, the owning object, the conversion data and a set of selected
        /// identifiers, so that the predicates and lookups below can read them. Each method depends
        /// on the fields it touches having been assigned.
        /// </summary>
        private sealed class ObjectContext
        {
            public EaDbToUmlConverter Converter;
            public IIntermediateObject OwnerObject;
            public ToUmlConversionData ConversionData;
            public HashSet<Identifier> ObjectSet;
            public Func<IIntermediateObject, bool> ObjectFilter;
            public Action<ErrorInfo> ErrorSink;
            public Func<string, global::KeyedValue<string, IIntermediateObject>> KeyResolver;

            /// <summary>
            /// Delegates straight to the converter's source repository; GetReferenceSourceObject
            /// does the same for a reference's Source.
            /// </summary>
            internal IIntermediateObject GetSourceObject(Identifier identifier)
            {
                return Converter.SourceRepository.GetObject(identifier);
            }

            internal bool IsLinkedToOwner(IIntermediateObject element)
            {
                // Casts one property's value to Identifier and compares it with OwnerObject's
                // identifier, so OwnerObject must be set.
                return (Identifier)element.GetProperty(global::StringTable.ResolveString(20065), global::StringTable.ResolveString(20070)).Value == OwnerObject.Identifier;
            }

            /// <summary>
            /// Errors are recorded against the identifier of the object being converted, not
            /// against the element that raised them.
            /// </summary>
            internal void ReportError(ErrorInfo error)
            {
                Converter.AddError(ConversionData.Identifier, error);
            }

            internal IIntermediateObject GetReferenceSourceObject(IntermediateReference reference)
            {
                return Converter.SourceRepository.GetObject(reference.Source);
            }

            /// <summary>
            /// The group name is checked first, so &amp;&amp; skips reading OwnerObject for
            /// references in other groups.
            /// </summary>
            internal bool IsReferenceFromOwner(IntermediateReference reference)
            {
                return reference.GroupName == global::StringTable.ResolveString(19997)
                       && reference.Source == OwnerObject.Identifier;
            }

            /// <summary>
            /// Chooses which builder an end object's data goes to, starting from
            /// ConversionData.New. The cases run in order and the first match wins. The source and
            /// target ends apply only when the converted type is an Association or a Connector, and
            /// the sequence message applies only when one exists. The fourth case looks a parameter
            /// builder up by another property of the end. If no case applies, New is returned.
            /// </summary>
            internal ConversionObjectBuilder ResolveInteractionEnd(IIntermediateObject end)
            {
                var builder = ConversionData.New;
                // endKind is compared with ==, so a null value fails every case and builder stays
                // New.
                var endKind = end.GetPropertyValue(global::StringTable.ResolveString(19987), global::StringTable.ResolveString(19990), null);
                // For example, an Association end whose kind equals the first fixed string
                // resolves to SourceEndObject. The same end under any other model type falls
                // through to the later cases.
                var hasEnds = ConversionData.ModelObjectType == AllUmlTypes.Association
                              || ConversionData.ModelObjectType == AllUmlTypes.Connector;

                if (hasEnds && endKind == global::StringTable.ResolveString(19981))
                {
                    builder = ConversionData.SourceEndObject;
                }
                else if (hasEnds && endKind == global::StringTable.ResolveString(20020))
                {
                    builder = ConversionData.TargetEndObject;
                }
                else if (ConversionData.SequenceMessage != null && endKind == global::StringTable.ResolveString(20190))
                {
                    builder = ConversionData.SequenceMessage;
                }
                else if (endKind == global::StringTable.ResolveString(20163))
                {
                    // When no parameter is registered for the behavior, builder keeps the new
                    // object.
                    if (ConversionData.InteractionParametersByBehavior.TryGetValue(
                        end.GetPropertyValue(global::StringTable.ResolveString(20201), global::StringTable.ResolveString(19990), ""),
                        out var parameterBuilder))
                    {
                        builder = parameterBuilder;
                    }
                }

                return builder;
            }

            /// <summary>
            /// Pairs the key with the repository object found after converting the key to an
            /// Identifier, using the same KeyedValue type that IsLookupEmpty inspects.
            /// </summary>
            internal global::KeyedValue<string, IIntermediateObject> LookupObjectByKey(string key)
            {
                return new global::KeyedValue<string, IIntermediateObject>(key, Converter.SourceRepository.GetObject((Identifier)key));
            }

            internal bool IsReferenceFromOwnerAlt(IntermediateReference reference)
            {
                return reference.GroupName == global::StringTable.ResolveString(20192)
                       && reference.Source == OwnerObject.Identifier;
            }

            /// <summary>
            /// Hash lookup by identifier; ObjectSet must be assigned.
            /// </summary>
            internal bool IsInSelectedSet(IIntermediateObject element)
            {
                return ObjectSet.Contains(element.Identifier);
            }

            /// <summary>
            /// Null is rejected before IsEaTableSupported is called; OwnerChecker.IsNonNullOwned
            /// performs the same test.
            /// </summary>
            internal bool IsNonNullAndExternal(IIntermediateObject element)
            {
                return element != null && Converter.IsEaTableSupported(element);
            }
        }

        /// <summary>
        /// Copies one identifier from Owner into a tag on Parent's new conversion object, but only
        /// for one fixed tag name.
        /// </summary>
        private sealed class TagApplier
        {
            public IIntermediateObject Owner;
            public ObjectContext Parent;

            internal void ApplyIdentifierTag(string tagName)
            {
                // Any other tag name leaves the new object untouched. Equals here is ordinal, and
                // a null tagName throws.
                if (!tagName.Equals(global::StringTable.ResolveString(20125)))
                {
                    return;
                }

                var value = Owner.GetPropertyValue(global::StringTable.ResolveString(20107), global::StringTable.ResolveString(20098), "");
                // A property value equal to this fixed string is skipped before it is parsed.
                if (value == global::StringTable.ResolveString(20153))
                {
                    return;
                }

                // Values that Identifier.Create maps to Identifier.Empty are skipped as well, so
                // the tag is written only for a non-empty identifier.
                var identifier = Identifier.Create(value);
                if (identifier == Identifier.Empty)
                {
                    return;
                }

                // Writes the identifier's Id under a different fixed tag name than the one tested
                // above, with null as the last argument.
                Parent.ConversionData.New.SetTag(global::StringTable.ResolveString(20158), identifier.Id, null);
            }
        }

        /// <summary>
        /// Compares each record's Stereotype with TypeName using ordinal equality; a null TypeName
        /// matches only records whose Stereotype is null.
        /// </summary>
        private sealed class TypeNameMatcher
        {
            public string TypeName;

            internal bool MatchesTypeName(ElementRecord record)
            {
                return record.Stereotype == TypeName;
            }
        }

        /// <summary>
        /// Carries the builder, stereotype, namespace and UML type for one stereotype check, with
        /// Context supplying the converter.
        /// </summary>
        private sealed class StereotypeContext
        {
            public ConversionObjectBuilder ObjectBuilder;
            public string Stereotype;
            public string Namespace;
            public AllUmlTypes UmlType;
            public ObjectContext Context;
            public Func<string, bool> NameMatcher;
            public Func<IIntermediateObject, bool> ObjectPredicate;

            /// <summary>
            /// True when the converter already has an object for this builder's meta info and the
            /// given name; the model view that is found is discarded.
            /// </summary>
            internal bool HasModelViewFor(string name)
            {
                return Context.Converter.FindExistingObject(ObjectBuilder.ObjectBuilder.MetaInfo, name, out IModelView modelView) != null;
            }

            /// <summary>
            /// Negates EaSpecificTools.IsStereotypeApplicable for one property of the element, so
            /// it returns true for the elements to exclude.
            /// </summary>
            internal bool IsStereotypeNotApplicable(IIntermediateObject element)
            {
                return !EaSpecificTools.IsStereotypeApplicable(
                    element.GetPropertyValue(global::StringTable.ResolveString(18779), global::StringTable.ResolveString(18773), string.Empty),
                    Stereotype, Namespace, UmlType);
            }
        }

        /// <summary>
        /// Pairs the converter with an expected property value for two element filters.
        /// </summary>
        private sealed class OwnerChecker
        {
            public EaDbToUmlConverter Converter;
            public string ExpectedValue;

            internal bool IsNonNullOwned(IIntermediateObject element)
            {
                return element != null && Converter.IsEaTableSupported(element);
            }

            internal bool HasMatchingValue(IIntermediateObject element)
            {
                // Ordinal comparison of one property with ExpectedValue, which must be assigned
                // first.
                return element.GetPropertyValue(global::StringTable.ResolveString(18760), global::StringTable.ResolveString(18754), "") == ExpectedValue;
            }
        }

        private sealed partial class ElementContext
        {
            public string ExpectedName;
        }
    }
}
