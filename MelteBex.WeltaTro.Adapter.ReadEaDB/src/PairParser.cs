/*
 * Turns a hint string into sorted key/value tuples whose keys carry a category prefix. The string
 * is split on ';', the parts are ordered ordinally, and each non-empty part is split on '='. A
 * part without '=' only yields an entry with an empty value when unpreparedData is set.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;

internal static class PairParser
{
    internal static Collection<Tuple<string, string>> ParsePairs(this string sqlHint, string category, bool unpreparedData = false)
    {
        const char OuterDelim = ';';
        const char InnerDelim = '=';

        var rasqlHints = new Collection<Tuple<string, string>>();
        var arrayBySemicolon = sqlHint.Split(OuterDelim);
        // Ordinal sorting makes the output order independent of the input order and of the current
        // culture.
        foreach (var ea_object in arrayBySemicolon.OrderBy(part => part, StringComparer.Ordinal))
        {
            if (!string.IsNullOrEmpty(ea_object))
            {
                var parameter = ea_object.Split(InnerDelim);
                if (parameter.Length != 0)
                {
                    if (parameter.Length == 1)
                    {
                        if (unpreparedData)
                        {
                            // A bare key such as "a" becomes an entry with an empty value only in
                            // this mode. Otherwise it is dropped.
                            rasqlHints.Add(Tuple.Create(category + ResourceStrings.GetString(63224) + parameter[0], ""));
                        }
                    }
                    else
                    {
                        var key = parameter[0];
                        // Every piece after the first '=' is rejoined with the resource separator,
                        // so a part split into three pieces still gives one value.
                        var value = string.Join(ResourceStrings.GetString(63221), parameter.Skip(1));
                        rasqlHints.Add(new Tuple<string, string>(category + ResourceStrings.GetString(63224) + key, value));
                    }
                }
            }
        }

        return rasqlHints;
    }
}
