using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.MyUml.ProfilesApplication;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.WeltaTro.MetaData;

namespace MelteBex.Components.Uml2Svg.Extensions;

public static partial class ContentExtensions
{
    internal const int NoIndex = -1;
    /// <summary>
    /// Each brace group yields one pair: the key is the text before its first '=', and the value
    /// runs lazily to the next '}'. So "{a=1;b=2}" gives key "a" with value "1;b=2", and [\s\S]
    /// lets both sides span line breaks.
    /// </summary>
    private static readonly Regex KeyValuePattern = new(@"\{([\s\S]*?)=([\s\S]*?)\}");
    /// <summary>
    /// '.' does not match line breaks, so neither key nor value can span lines.
    /// </summary>
    private static readonly Regex SecondaryPattern = new(@"(.*?)=(.*?)(?:;|$)");
    /// <summary>
    /// The separator is wrapped in an array to use the Split(string[], StringSplitOptions)
    /// overload.
    /// </summary>
    private static readonly string[] PropertySeparators = { PropertyConstants.ApSeparatorChar.ToString() };

    public static List<string> StereotypesNotVisible = new()
    {
        "glossaryItem",
        "referenceDocument",
        "modelLibrary"
    };

    public static List<string> EaStereotypesWithIcons = new()
    {
        "Actor",
        "Activity",
        "Artifact",
        "Block",
        "Boundary",
        "Class",
        "CrossLine",
        "Frame",
        "Entity",
        "Feature",
        "Input",
        "Interface",
        "Metaclass",
        "Output",
        "Requirement",
        "UseCase"
    };

    private static readonly Assembly DeclaringAssembly = typeof(ContentExtensions).Assembly;

    public static string HtmlEncode(this string text) => EaText.HtmlEncodeNoXmlInvalidChars(text);

    /// <summary>
    /// Returns the specified property value for a given element, or a default
    /// value if the property does not exist or has an empty (whitespace only)
    /// or NULL value. The conversion is done by Convert.ChangeType.
    /// 
    /// Note that specifying single properties is the simple part of the
    /// story. For the full story, see GetPropertyValue(element,
    /// propertyName, defaultValue). 
    /// </summary>
    /// <typeparam name="T">
    /// Types to be used. For enum types, you need to address the basic type of the enum!
    /// </typeparam>
    /// <param name="element"></param>
    /// <param name="propertyName"></param>
    /// <returns>The requested property value or the specified default value.</returns>
    public static T GetPropertyValue<T>(this IMyUmlElement element, string propertyName, T defaultValue) where T : struct, IConvertible
    {
        // The string overload returns null only when the tag or key is missing. It throws for a
        // name with fewer than two segments, and that exception passes through here.
        string stringValue = element.GetPropertyValue(propertyName, null);

        // Only a missing or blank value falls back to the default. A non-blank value that does not
        // convert makes Convert.ChangeType throw, and numbers are read with the current culture.
        bool noValue = string.IsNullOrWhiteSpace(stringValue);
        if (noValue)
        {
            return defaultValue;
        }

        // Convert.ChangeType translates the stored string into the type
        // specified as a template parameter, e.g. into the respective
        // numbers for numeric types.
        return (T)Convert.ChangeType(stringValue, typeof(T));
    }

    /// <summary>
    /// This method returns the specified property value for a given element (e.g. Box).
    /// The propertyName is the complete name, including dots etc.
    /// The propertyName specified must consist of an entire chain of tag names,
    /// separated by dots; a sole tag name is not supported. When specifying a chain, take into consideration that the tags in the chain 
    /// do not need to use the same profile namespace. That is, you may write
    /// newProfile.Foo.Bar, or newProfile.Foo.ParentBar.ChildBar as property 
    /// names.
    /// 
    /// Usage example: Let us assume something like the properties chain
    /// of the Modeler Profile (modeler:Box = modeler:Box/approval = 
    /// modeler:Box/visualization = {corners=standard|acute|semiround|round;
    /// back.corners=standard|acute|semiround|round;caption=none|undefined|
    /// defined;group_dist=no|1|2|3|4|5;group_height=no|1|2|3|4|5;
    /// group_topic=no|link|integrate|circle|large|small;group_topic_top=
    /// no|link|integrate|circle|large|small|default;
    /// group_topic_front=no|link|integrate|circle|large|small|default;
    /// group_topic_back=no|link|integrate|circle|large|small|default})
    /// 
    /// Based on this tag chain, we could write modeler:Box.corners as a
    /// property chain here, so that we hit the first tag ("corner") in the
    /// chain. Also, we could write a full chain (not recommended, see 
    /// description above), which is somewhat like writing modeler:Box.
    /// modeler:Box/approval.modeler:Box/approval/visualization.corners.
    /// Note that the names of the parent properties (e.g. modeler:Box) 
    /// are omitted in practice (!), while they are included in the doc strings 
    /// above, as we do not have an implementation supporting any notation 
    /// for them.
    /// </summary>
    /// <param name="element"></param>
    /// <param name="propertyName"></param>
    /// <param name="defaultValue"></param>
    /// <returns>The requested property value or the specified default value.</returns>
    public static string GetPropertyValue(this IMyUmlElement element, string propertyName, string defaultValue)
    {
        // Empty segments from doubled or trailing separators are dropped before counting. Only the
        // first two segments are used, and any further ones are ignored.
        string[] propNameSegments = propertyName.Split(PropertySeparators, StringSplitOptions.RemoveEmptyEntries);

        // An empty name or a single segment throws instead of returning the default.
        if (propNameSegments.Length < 2)
        {
            throw new NotImplementedException();
        }

        string parentTagName = propNameSegments[0];

        // Only the first tagged value named with the Modeler prefix plus the first segment is
        // read.
        string parentPropertyValue = element.GetTaggedValueByName($"{PropertyConstants.Modeler}{parentTagName}")
            .Select(tv => tv.Value).FirstOrDefault();

        // Something like the following is the value we expect for 
        // parentPropertyValue: 
        // {corners=standard|acute|....; back.corners=standard|acute|...}

        if (parentPropertyValue == null)
        {
            // Didn't find any parentTagName in the current view.
            return defaultValue;
        }

        // We get all "property chains" from the returned value. The property chain regular expression match
        // contains two groups: Left side (e.g. "corners") of '=' and right side (e.g. "standard | acute | ...").
        List<KeyValuePair<string, string>> matches = KeyValuePattern.Matches(parentPropertyValue)
            .Cast<Match>().Select(m=> new KeyValuePair<string, string>(m.Groups[1].Value, m.Groups[2].Value)).ToList();

        // Return the right side of the first match whose left side equals the
        // second segment of the property name. For instance, in the example tag chain
        // listed in the doc string of this method, "corners" would have matched.
        string retVal = matches.Where(match => match.Key == propNameSegments[1]).Select(match => match.Value)
            .FirstOrDefault();
        
        // Only an absent key gives the default, so a key with an empty value returns "". Keys are
        // compared ordinally, including case and spaces, so " corners" does not match "corners".
        if (retVal == null)
        {
            return defaultValue;
        }

        return retVal;
    }
    
    public static Dictionary<string, string> GetPropertyValues(this IMyUmlElement element, string propertyName)
    {
      
        // Unlike GetPropertyValue, the whole propertyName is used as the tag name and is not
        // split.
        string value = element.GetTaggedValueByName($"{PropertyConstants.Modeler}{propertyName}")
            .Select(tv => tv.Value).FirstOrDefault();

        // Something like the following is the value we expect for 
        // value: 
        // {corners=standard|acute|....; back.corners=standard|acute|...}

        Dictionary<string, string> retVal = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        if (value != null)
        {
            foreach (Match match in KeyValuePattern.Matches(value))
            {
                // Assigning through the indexer lets a later duplicate key overwrite an earlier
                // one, and the case-insensitive comparer merges keys such as "Corners" and
                // "corners".
                retVal[match.Groups[1].Value] = match.Groups[2].Value;
            }
        }

        // The result is never null, and a missing tag yields an empty dictionary.
        return retVal;
    }

    /// <summary>
    /// Returns the sub properties for a given set of properties. Expects and returns the following, for example:
    /// for "height=40;width=40;element:visible=false" will return "visible=false" for name="element".
    /// </summary>
    /// <param name="values"></param>
    /// <param name="name"></param>
    /// <returns></returns>
    public static Dictionary<string, string> GetSubPropValues(this Dictionary<string, string> values, string name)
    {
        if (values != null)
        {
            if (values.TryGetValue(name, out string value))
            {
                // ToDictionary throws on a repeated key, and the keys it builds compare
                // case-sensitively, unlike those from GetPropertyValues.
                return SecondaryPattern.Matches(value).Cast<Match>().ToDictionary(p => p.Groups[1].Value, p => p.Groups[2].Value);
            }            
        }
        // A null dictionary or a missing name yields an empty dictionary rather than null.
        return new Dictionary<string, string>();
    }
    
    public static int GetValueInt(this Dictionary<string, string> values, string name, int defaultValue = 0)
    {
        // Unlike GetSubPropValues, values must not be null here. A value that int.TryParse
        // rejects, such as "40px", gives the default.
        if (values.TryGetValue(name, out string value))
        {
            if (int.TryParse(value, out int valueInt))
            {
                return valueInt;
            }
        }

        return defaultValue;
    }

    public static string GetValue(this Dictionary<string, string> values, string name, string defaultValue = "")
    {
        // A key that is present keeps its stored value, even an empty one. Only a missing key
        // gives the default.
        if (!values.TryGetValue(name, out string value))
        {
            return defaultValue;
        }

        return value;
    }
    
    /// <summary>
    /// This method returns a dictionary of all label properties for the given graph node, i.e. the
    /// properties stored using a string similar to the following:
    /// modeler:Label/title=%1.name%
    /// modeler:Label/header=&lt;&lt;%1.stereotype[0].name%&gt;&gt;
    /// modeler:Label/_default=%diag.option%
    /// 
    /// Note that we return the name of the property only, and its value as in the tagged value, while
    /// omitting "modeler:Label". For instance, we would return:
    /// title - %1.name%
    /// header - &lt;&lt;%1.stereotype[0].name%&gt;&gt;
    /// _default - %diag.option%
    /// 
    /// The rationale is that any client of our GetLabelProperties method is most likely also checking
    /// the stereotype first, meaning they can get things like the "Modeler" more easily than they could
    /// do on their own, if we returned that info as part of the dictionary.
    /// </summary>
    /// <param name="graphNode"></param>
    /// <returns></returns>
    public static Dictionary<string, string> GetLabelProperties(this IMyGraphNode graphNode)
    {
        Dictionary<string, string> retVal = new Dictionary<string, string>();
        // Only the first tagged value with the label name is read.
        string? stringValue = graphNode.GetTaggedValueByName($"{PropertyConstants.Modeler}{PropertyConstants.Label}")
            .Select(tv => tv.Value).FirstOrDefault();
        if (!string.IsNullOrEmpty(stringValue))
        {
            // Entries are split on ':' and then on the assignment character. An entry without that
            // character makes nameValue[1] throw, text after a second assignment character is
            // dropped, and a repeated name makes Add throw.
            string[] properties = stringValue.Split(':', StringSplitOptions.RemoveEmptyEntries);
            foreach (string[] nameValue in properties.Select(p=> p.Split(PropertyConstants.AssignmentChar)))
            {
                retVal.Add(nameValue[0], nameValue[1]);
            }
        }

        return retVal;
    }
    
    /// <summary>
    /// This method converts a string containing a "key1;key2=value2;key3=value3" type assignment chain
    /// into a dictionary, wherein e.g. "key1" is the key, and "" is the value, "key2" is the key and "value2"
    /// is the value per se, and so on. The separator can be specified as in the stringToInterpret, with
    /// a semicolon being the default.
    /// </summary>
    /// <param name="stringToInterpret"></param>
    /// <param name="separator"></param>
    /// <returns></returns>
    public static Dictionary<string, string> KeyEqualValuePairs2Dictionary(this string stringToInterpret,
        char separator = ';') =>
        stringToInterpret.Split(separator, StringSplitOptions.RemoveEmptyEntries)
            .Select(p => CreatePropertyXYDictionaryEntry(p))
            .ToDictionary(propertyEntry => propertyEntry.Key, propertyEntry => propertyEntry.Value);

    public static string GetPropertyStoredInDiagram(this IMyGraphNode graphNode, string propertyName,
        string defaultValue = "")
    {
        string retVal = graphNode.GetTaggedValueByName(PropertyConstants.Modeler)
            .Select(tv => tv.Value).FirstOrDefault();
        // The node's Modeler tag value selects which ViewId-prefixed property of the owning
        // element holds the settings.
        string subProperties = graphNode.Owner.GetPropertyValue($"{PropertyConstants.ViewId}{retVal}", "");
        if (!string.IsNullOrEmpty(retVal))
        {
            if (!string.IsNullOrEmpty(subProperties))
            {
                List<KeyValuePair<string, string>> matches = SecondaryPattern.Matches(subProperties)
                    .Cast<Match>().Select(m => new KeyValuePair<string, string>(m.Groups[1].Value, m.Groups[2].Value))
                    .ToList();
                // The first pair whose key equals propertyName, compared case-sensitively, wins.
                // No match gives the default.
                return matches.Where(p => p.Key == propertyName).Select(match => match.Value).FirstOrDefault() ?? defaultValue;
            }
        }
        return defaultValue;
    }

    /// <summary>
    /// Null and objects that are not named elements both give an empty string.
    /// </summary>
    public static string GetSafeName(this IModelObject? @object) => 
        @object is IMyNamedElement element ? element.Name : string.Empty;

}
