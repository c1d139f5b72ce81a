/*
 * Extracts identifiers from cross-reference text and splits a property clause into named regex
 * captures, which ParseDescription stores in an XrefMatchDictionary that callers read through
 * ValueByKey.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text.RegularExpressions;
using MelteBex.DataModels.WeltaTro.MetaData;

namespace MelteBex.WeltaTro.Adapter.ReadEaDB
{
    public static class XrefHelper
    {
        public static IEnumerable<Identifier> XRefDescription2Guids(string xRefDescription)
        {
            Collection<Identifier> guids = new Collection<Identifier>();
            foreach (Match match in CompiledRegExForXref.Matches(xRefDescription))
            {
                string value = match.Groups[/*<>*/"guid"].Value;
                // Empty captures such as "@<>@" are skipped, so "@<AB-12>@@<>@" yields one
                // identifier, AB-12.
                if (!String.IsNullOrWhiteSpace(value))
                {
                    guids.Add(Identifier.Create(value));
                }
            }
            return guids;
        }
        
        /// <summary>
        /// Only uppercase letters, digits and hyphens match between the markers, so a lowercase
        /// guid there is not found.
        /// </summary>
        private static readonly Regex CompiledRegExForXref = new Regex(/*<>*/"@<(?<guid>[A-Z0-9-]*?)>@", RegexOptions.Compiled);

        public static XrefMatchDictionary ParseClauseProperty(string description)
        {
            return ParseDescription(description, /*<>*/"(@PROP=@NAME=(?<name>.*?)@ENDNAME;)?(@VALU=@NAME=(?<value>.*?)@ENDNAME;)?(@GUID=@VALU={.*(?<guid>[0-9A-Fa-f]{8}-([0-9A-Fa-f]{4}-){3}[0-9A-Fa-f]{12}}(@ENDVALU;)?@ENDGUID;)?@ENDPROP;");
        }

        private static XrefMatchDictionary ParseDescription(string content, string regex)
        {
            Regex toCheck = new Regex(regex);
            var capture = toCheck.Match(content);
            var result = new XrefMatchDictionary();
            if (capture.Success)
            {
                GroupCollection groups = capture.Groups;
                string[] groupNames = toCheck.GetGroupNames();
                foreach (string groupName in groupNames)
                {
                    // Every group name is added, including numbered ones such as "0"; a group that
                    // did not take part stores an empty string, and a failed match leaves the
                    // dictionary empty.
                    result.Add(groupName, groups[groupName].Value);
                }
            }
            return result;
        }
    }

    public class XrefMatchDictionary : Dictionary<string, string>
    {
        public string ValueByKey(string key, string @default)
        {
            // Returns the default only for a missing key or a null value; an empty stored value is
            // returned as it is.
            return ContainsKey(key) ? this[key] ?? @default : @default;
        }
    }
}
