/*
 * Builds per-statement SQL filter fragments from the custom settings section and appends them to
 * generated queries. The constructor reads every entry once and drops any key containing a hyphen
 * after its first two characters, any blank value, and any key that is not a SqlStatements name.
 * The remaining values have their %...% tokens replaced with database names from the
 * DbMapDictionary, wrapped in the escape prefix and postfix. AppendFilter then adds the stored
 * fragment to a statement's SQL.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory.DatabaseMap;
using MelteBex.WeltaTro.Contracts;
using Microsoft.Extensions.Logging;

namespace MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory
{
    public class EaDbFilter
    {
        private static readonly ILogger _logger = LogManager.CreateLogger<EaDbFilter>();

        public const string WELTATRO_ADAPTER_READEADB_READING_FILTER = "WeltaTro.Adapter.ReadEaDB.ReadingFilter";

        private readonly DbMapDictionary _dbMapdictionary;
        /// <summary>
        /// Holds at most one finished filter per statement, filled only during construction; later
        /// settings changes are not picked up.
        /// </summary>
        private readonly Dictionary<SqlStatements, string> _readAdapterFilters = new Dictionary<SqlStatements, string>();

        /// <summary>
        /// Lazy match, so "%Model|Name% in ('A') AND %Package|Name%" yields two tokens instead of
        /// one spanning from the first % to the last.
        /// </summary>
        private readonly Regex regEx = new Regex("%.+?%");

        /// <summary>
        /// The escape strings wrap each mapped name so database identifiers can be quoted in the
        /// dialect in use.
        /// </summary>
        private readonly string EscapePrefix = string.Empty;
        private readonly string EscapePostfix = string.Empty;

        public EaDbFilter(DbMapDictionary dbMapdictionary, string escapePrefix, string escapePostfix)
        {
            _dbMapdictionary = dbMapdictionary;
            EscapePrefix = escapePrefix;
            EscapePostfix = escapePostfix;

            // Runs last because the mapping needs the dictionary and escape strings assigned
            // above.
            readFilterFromConfig();
        }

        public Dictionary<SqlStatements, string> ReadAdapterFilters
        {
            get { return _readAdapterFilters; }
        }

        private void readFilterFromConfig()
        {
            var customSection = WeltaTroSettingsManager.GetCustomSection(WELTATRO_ADAPTER_READEADB_READING_FILTER);
            if (customSection != null)
            {
                foreach (KeyValuePair<string, string> kvp in customSection)
                {
                    // The check starts at the third character, so a hyphen in the first two
                    // characters does not reject the key.
                    if (kvp.Key.Length>2 && kvp.Key.Substring(2).Contains("-"))
                    {
                        _logger.LogWarning("Filter-Key {Key} contains illegal character -, will be ignored. Consider replacing with underscore (_)", kvp.Key );
                        continue;
                    }

                    // A value of only whitespace counts as empty and is skipped.
                    if (kvp.Value.Trim().Length == 0)
                    {
                        _logger.LogWarning("Filter-Value for Key {Key} is empty or null: ignore it ", kvp.Key);
                        continue;
                    }   

                    // Only keys that name a SqlStatements member get a filter; the key text is
                    // also passed on so the map can resolve tokens per statement.
                    if (System.Enum.TryParse(kvp.Key, out SqlStatements sqlStatements))
                    {
                        var extendedFilter = analyseFilter(kvp.Key, kvp.Value);
                        _logger.LogTrace("Found {Key} -> add extended filter {Filter}", kvp.Key, extendedFilter);
                        _readAdapterFilters.Add(sqlStatements, extendedFilter);
                    }
                    else
                    {
                        _logger.LogWarning("Unable to parse/find {SqlStatement} -> ignore it for filtering", kvp.Key);
                    }
                }
            }
        }

        /// <summary>
        /// A filter can use DB-Table, DB-Column or Package|Class-Attribute names to define where
        /// to filter things. If a filter uses a name that is not a valid DB (table or column) Name, then
        /// this function tries to map it.
        /// </summary>
        /// <param name="sqlstatement"></param>
        /// <param name="unprocessedFilter"></param>
        /// <returns></returns>
        private string analyseFilter(string sqlstatement, string unprocessedFilter)
        {
            //e.g.
            //"SelectModels": "AND %Model|Name% in ('ModelNameToReadFrom')",
            //"SelectPackages": "AND (%Model|Name% in ('ModelNameToReadFrom') AND %Package|Name% in ('SubPackageActorsInUseCases'))",
            //"SelectClasses": "AND (%Class|Type% <> 'Class')",
            //"SelectAttributes": "AND %Attribute|Name% NOT LIKE 'i_a'",
            //"SelectOperations": "AND %Opertaion|Name% NOT LIKE '-%'",

            Dictionary<string, string> patternToReplacement = mapPatternsToMatches(sqlstatement, unprocessedFilter);
            // String.Replace changes every occurrence of a token, which is why each distinct token
            // is mapped only once.
            foreach (KeyValuePair<string, string> kvp in patternToReplacement)
            {
                unprocessedFilter = unprocessedFilter.Replace(kvp.Key, kvp.Value);
            }
            return unprocessedFilter;
        }

        /// <summary>
        /// Builds a token-to-replacement table, such as "%Model|Name%" mapped to EscapePrefix + the
        /// dictionary result for "Model|Name" + EscapePostfix.
        /// </summary>
        private Dictionary<string, string> mapPatternsToMatches(string sqlstatement, string unprocessedFilter)
        {
            string matchpattern;
            Dictionary<string, string> patternToReplacement = new Dictionary<string, string>();
            Match m = regEx.Match(unprocessedFilter);
            while (m.Success)
            {
                string pattern = m.Value;

                // Handle each pattern only once
                if (patternToReplacement.ContainsKey(pattern) || pattern.Length <= 2)
                {
                    m = m.NextMatch();
                    continue;    // Have a look at next Group
                }

                // Drops the enclosing percent signs before the lookup.
                matchpattern = pattern.Substring(1, pattern.Length - 2);
                matchpattern = _dbMapdictionary.Get(sqlstatement, matchpattern);

                patternToReplacement.Add(pattern, EscapePrefix + matchpattern + EscapePostfix);

                // Have a look at next Group
                m = m.NextMatch();
            }

            return patternToReplacement;
        }

        /// <summary>
        /// Returns the SQL with a single space and the stored fragment added, e.g. "SELECT ..."
        /// plus " AND [Name] in ('A')"; statements without a filter come back unchanged.
        /// </summary>
        public string AppendFilter(SqlStatements sqlStatement, string sql)
        {
            if (_readAdapterFilters.ContainsKey(sqlStatement))
            {
                string filter = _readAdapterFilters[sqlStatement];
                _logger.LogDebug("Using Filter (SqlStm: {sqlStatement}): {Filter}", sqlStatement, filter);
                return sql + " " + filter;
            }
            return sql;
        }
    }
}
