/*
 * Parses a semicolon-separated string into key/value pairs, splitting each entry at its first
 * slash. Callers can then read a value with a default, or rewrite one in place through a
 * translation function.
 */
using System;
using System.Collections.Generic;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa
{
    public class PropertyString
    {
        public Dictionary<string, string> Parameters
        {
            get => this.parameters;
            set => this.parameters = value;
        }

        private Dictionary<string, string> parameters = new Dictionary<string, string>();

        public PropertyString(string parameterString)
        {
            if (string.IsNullOrEmpty(parameterString))
            {
                return;
            }
            // Example: "a/1;b;a/2;c/x/y" gives a→1 and c→x/y, because "b" has no slash and the
            // repeated "a" is skipped.
            string[] parametersFlat = parameterString.Split(';');
            foreach (string entry in parametersFlat)
            {
                int slashPossition = entry.IndexOf(
                    "/", StringComparison.Ordinal);
                if (slashPossition > -1)
                {
                    string key = entry.Substring(0, slashPossition);
                    // Everything after the first slash becomes the value, so any later slashes
                    // stay in it.
                    string value = entry.Substring(
                        slashPossition +
                        1, entry.Length -
                        (slashPossition + 1));
                    if (this.parameters.ContainsKey(
                            key))
                    {
                        continue;
                    }
                    this.parameters.Add(key, value);
                }
            }
        }

        /// <summary>
        /// A key that is present with an empty value returns empty, not the default.
        /// </summary>
        public string Get(string name, string devaultValue = "")
        {
            if (this.parameters.TryGetValue(
                    name,
                    out string value))
            {
                return value;
            }
            return devaultValue;
        }

        public void TranslateValue(string name, Func<string, string> translation)
        {
            if (this.parameters.TryGetValue(
                    name,
                    out string value))
            {
                // A missing name leaves the dictionary unchanged and never calls the translation.
                this.parameters[name] = translation(value);
            }
        }
    }
}
