/*
 * Reads settings that UML diagram elements keep in tagged values and parses them into strings,
 * typed values and dictionaries. A tagged value holds key=value pairs matched by KeyValueRegex,
 * and some of those values hold sub-properties written as name:'value', matched by
 * SubPropertyRegex. GetPropertyValue takes a compound name: the first part picks the tagged value,
 * which gets a DiagramHandling.TagDefinition prefix, and the second part picks the key.
 * GetPropertyValues builds a dictionary that GetSubPropValues, GetValueInt and GetValue then read.
 * GetPropertyStoredInDiagram reads a storage name from the graph node and then looks up the
 * sub-property in the node's owner.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.FormatterApi;

namespace MelteBex.Components.Uml2Svg.Extensions
{
    public static partial class ContentExtensions
    {
        internal const int NotFoundIndex = -1;
        /// <summary>
        /// Neither side may contain '=' or ';', so "a=1;b=2" yields (a,1) and (b,2); surrounding
        /// whitespace is kept in both groups.
        /// </summary>
        private static readonly Regex KeyValueRegex = new Regex(@"([^=;]+)=([^=;]+)");
        /// <summary>
        /// Allows one optional whitespace character around the name and the colon; the value runs
        /// to the next single quote, so "color:'red' width:'2'" yields (color,red) and (width,2).
        /// </summary>
        private static readonly Regex SubPropertyRegex = new Regex(@"\s?([A-Za-z_0-9-]+)\s?:\s?'([^']+)'");

        /// <summary>
        /// Wrapped in an array because String.Split with a string separator takes a string[].
        /// </summary>
        private static readonly string[] PropertySeparators = new[]
        {
            DiagramHandling.PropertySeparator
        };

        public static List<string> StereotypesNotVisible = new List<string>
        {
            Stereotypes.ClassDiag.UncertainElement,
            Stereotypes.ConstraintDiag.InterlockingConnector,
            Stereotypes.ConstraintDiag.NoOverlap
        };

        public static List<string> EaStereotypesWithIcons = new List<string>
        {
            ContentPresentation.ConnectorLabel.NoteLink,
            ContentPresentation.ConnectorLabel.Dependency,
            ContentPresentation.ConnectorLabel.Realization,
            ContentPresentation.ConnectorLabel.Derive,
            ContentPresentation.ConnectorLabel.Substitute,
            ContentPresentation.ConnectorLabel.Navigable,
            ContentPresentation.ConnectorLabel.Instrumentation,
            ContentPresentation.ConnectorLabel.Trace,
            ContentPresentation.ConnectorLabel.Connection,
            ContentPresentation.ConnectorLabel.Binding,
            ContentPresentation.ConnectorLabel.Composition,
            ContentPresentation.ConnectorLabel.Empowers,
            ContentPresentation.ConnectorLabel.Categorises,
            ContentPresentation.ConnectorLabel.UserIsAssociatedWithUser,
            ContentPresentation.ConnectorLabel.RequirementHasDerivedRequirement,
            ContentPresentation.ConnectorLabel.RequirementIsRefinedToUserRequirement,
            ContentPresentation.ConnectorLabel.RequirementIsTracedToFeature,
            ContentPresentation.ConnectorLabel.RequirementIsTracedToFunctionalRequirement
        };

        private static readonly Assembly ContentAssembly = Assembly.GetExecutingAssembly();

        public static string HtmlEncode(this string text)
        {
            return EaText.HtmlEncodeNoXmlInvalidChars(text);
        }

        /// <summary>
        /// Delegates to the string overload with a null default, so a missing, empty or
        /// whitespace-only value returns defaultValue.
        /// </summary>
        public static T GetPropertyValue<T>(
            this IMyNamedElement element,
            string propertyName,
            T defaultValue)
            where T : struct, IConvertible
        {
            var value = element.GetPropertyValue(propertyName, (string)null);
            if (string.IsNullOrWhiteSpace(value))
            {
                return defaultValue;
            }

            // ChangeType parses with the current culture and throws on unparseable text, e.g.
            // "abc" for int raises FormatException rather than returning defaultValue.
            return (T)Convert.ChangeType(value, typeof(T));
        }

        public static string GetPropertyValue(
            this IMyNamedElement element,
            string propertyName,
            string defaultValue)
        {
            // Empty entries are dropped, so doubled separators yield no blank parts; parts after
            // the second are ignored.
            var name = propertyName.Split(PropertySeparators, StringSplitOptions.RemoveEmptyEntries);
            if (name.Length < 2)
            {
                throw new ArgumentException("The property name must consist of at least two parts.", nameof(propertyName));
            }

            var nameOfProperty = name[0];

            // Only the first tagged value with this name is read.
            var propertiesLinedUpOnOneLine = element
                .GetTaggedValueByName(DiagramHandling.TagDefinition + nameOfProperty)
                .Select(item => item.Value).FirstOrDefault();
            // Stays null when the tag is absent, so the null-conditional chain below yields null
            // and defaultValue is returned.
            var pairs = propertiesLinedUpOnOneLine == null
                ? null
                : KeyValueRegex.Matches(propertiesLinedUpOnOneLine)
                    .Cast<Match>()
                    .Select(match => new KeyValuePair<string, string>(
                        match.Groups[1].Value,
                        match.Groups[2].Value))
                    .ToList();
            // Keys are compared case-sensitively and are not trimmed, so " b" does not match "b";
            // with duplicate keys the first one wins.
            var value = pairs?
                .Where(pair => pair.Key.Equals(name[1]))
                .Select(pair => pair.Value)
                .FirstOrDefault();
            return value ?? defaultValue;
        }

        public static Dictionary<string, string> GetPropertyValues(this IMyNamedElement element, string propertyName)
        {
            var propertyValue = element
                .GetTaggedValueByName(DiagramHandling.TagDefinition + propertyName)
                .Select(item => item.Value)
                .FirstOrDefault();
            // Lookups ignore case, and a repeated key overwrites the earlier one: the last
            // occurrence wins, unlike GetPropertyValue, where the first wins.
            var dictionary = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            if (propertyValue != null)
            {
                foreach (Match match in KeyValueRegex.Matches(propertyValue))
                {
                    dictionary[match.Groups[1].Value] = match.Groups[2].Value;
                }
            }

            return dictionary;
        }

        /// <summary>
        /// A null dictionary or a missing name gives an empty dictionary; the result compares names
        /// case-sensitively.
        /// </summary>
        public static Dictionary<string, string> GetSubPropValues(this Dictionary<string, string> values, string name)
        {
            if (values != null &&
                values.TryGetValue(name, out var strField))
            {
                // ToDictionary throws ArgumentException if the same sub-property name appears
                // twice.
                return SubPropertyRegex
                    .Matches(strField)
                    .Cast<Match>()
                    .ToDictionary(
                        match => match.Groups[1].Value,
                        match => match.Groups[2].Value);
            }

            return new Dictionary<string, string>();
        }

        public static int GetValueInt(
            this Dictionary<string, string> values,
            string name,
            int defaultValue)
        {
            // values is not null-checked; text that int.TryParse rejects, such as "12px", falls
            // back to defaultValue, while "12" gives 12.
            if (values.TryGetValue(name, out var strField) &&
                int.TryParse(strField, out var parsedValue))
            {
                return parsedValue;
            }

            return defaultValue;
        }

        public static string GetValue(
            this Dictionary<string, string> values,
            string name,
            string defaultValue = "")
        {
            // A stored empty string is returned as is; defaultValue is used only when the key is
            // absent.
            if (values.TryGetValue(
                    name,
                    out var strField))
            {
                return strField;
            }

            return defaultValue;
        }

        /// <summary>
        /// The label tag holds ':'-separated chunks of the form key,value; "font,Arial:size,10"
        /// gives {font: Arial, size: 10}.
        /// </summary>
        public static Dictionary<string, string> GetLabelProperties(this IMyGraphNode graphNode)
        {
            var dictionary = new Dictionary<string, string>();
            var value = graphNode.GetTaggedValueByName(PropertyExtensions.PropertyConsts.TagLabel)
                .Select(i => i.Value)
                .FirstOrDefault();
            if (!string.IsNullOrEmpty(value))
            {
                var data = value.Split(new[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (var property in data.Select(splittChunk => splittChunk.Split(new[] { ',' })))
                {
                    // A chunk without a comma makes property[1] throw IndexOutOfRangeException,
                    // and a repeated key makes Add throw; text after a second comma is dropped.
                    dictionary.Add(
                        property[0],
                        property[1]);
                }
            }
            
            return dictionary;
        }

        /// <summary>
        /// Splits on the separator, then on '='; "a=1;b=2" gives {a: 1, b: 2}, and an empty input
        /// gives an empty dictionary.
        /// </summary>
        public static Dictionary<string, string> KeyEqualValuePairs2Dictionary(
            this string stringToInterpret,
            char separator = ';') =>
            stringToInterpret
                .Split(
                    new[] { separator },
                    StringSplitOptions.RemoveEmptyEntries)
                .Select(
                    splittChunk =>
                    {
                        var split = splittChunk.Split(new[] { '=' });
                        // A chunk without '=' throws IndexOutOfRangeException here; anything after
                        // a second '=' is dropped, and duplicate keys make ToDictionary throw.
                        return new KeyValuePair<string, string>(split[0], split[1]);
                    })
                .ToDictionary(
                    pair => pair.Key,
                    pair => pair.Value);

        public static string GetPropertyStoredInDiagram(
            this IMyGraphNode graphNode, 
            string propertyName, 
            string defaultValue = "")
        {
            // The node's own tag names the owner property that holds this node's settings.
            var propertiesStorageName = graphNode
                .GetTaggedValueByName(PropertyExtensions.PropertyConsts.TagPropertiesStorageName)
                .Select(i => i.Value)
                .FirstOrDefault();
            // The prefixed storage name is passed as a compound name that GetPropertyValue splits
            // on the separator, and it throws unless that yields at least two parts; the result is
            // sub-property text such as size:'10'.
            var t2 = ((IMyNamedElement)graphNode).Owner.GetPropertyValue(DiagramHandling.TagDefinition + propertiesStorageName, "");
            if (!string.IsNullOrEmpty(propertiesStorageName))
            {
                if (!string.IsNullOrEmpty(t2))
                {
                    var matches = SubPropertyRegex.Matches(t2)
                        .Cast<Match>()
                        .Select(match => new KeyValuePair<string, string>(
                            match.Groups[1].Value,
                            match.Groups[2].Value))
                        .ToList();
                    // Names match case-sensitively, and the first matching sub-property wins.
                    var value = matches
                        .Where(i => i.Key == propertyName)
                        .Select(i => i.Value)
                        .FirstOrDefault();
                    // Null means no sub-property with that name was found in the stored text.
                    if (value == null)
                    {
                        value = defaultValue;
                    }

                    return value;
                }
            }

            return defaultValue;
        }
    }
}
