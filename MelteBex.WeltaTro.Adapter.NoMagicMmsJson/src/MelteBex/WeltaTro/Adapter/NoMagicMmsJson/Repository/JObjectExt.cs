/*
 * Gives read access to properties of JSON objects, whose keys come from StringTable, and converts
 * tokens to culture-independent text. MmsRepository reads a whole JSON document from a stream and
 * indexes every nested object that has a non-empty id. It then picks a root by following owner-id
 * links upward to elements that have no owner. Initialize must run before Root, Objects or
 * GetObject return anything. The visited set is only in use while a discovery pass runs.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MelteBex.WeltaTro.Contracts;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace MelteBex.WeltaTro.Adapter.NoMagicMmsJson.Repository
{
    public static class JObjectExt
    {
        public static string GetId(this JObject o)
        {
            // A missing property gives a null token, and casting a null token to string gives
            // null, so the result is null.
            return (string)o[StringTable.GetString(15298)];
        }

        public static bool HasOwner(this JObject o)
        {
            // True only when the owner id is both non-null and non-empty.
            return string.IsNullOrEmpty(o.GetOwnerId()) is false;
        }

        public static string GetOwnerId(this JObject o)
        {
            return (string)o[StringTable.GetString(15297)];
        }

        public static string GetName(this JObject o)
        {
            return (string)o[StringTable.GetString(15305)];
        }

        public static string GetMagicType(this JObject o)
        {
            return (string)o[StringTable.GetString(15314)];
        }

        public static string ToStringInvariant(this JToken jt)
        {
            // Each array element goes through this same method, and the results are joined with
            // the table separator. Booleans map to one of two table strings, and every other token
            // is formatted with the invariant culture, so 1.5 gives "1.5" in any locale.
            if (jt.Type is JTokenType.Array)
            {
                var separator = StringTable.GetString(15319);
                return string.Join(separator, jt.Values().Select(item => item.ToStringInvariant()));
            }
            else if (jt.Type is JTokenType.Boolean)
            {
                if (jt.Value<bool>())
                {
                    return StringTable.GetString(15327);
                }

                return StringTable.GetString(15317);
            }
            else
            {
                return jt.Value<JValue>().ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
        }
    }

    public class MmsRepository
    {
        /// <summary>
        /// Null when the element has no owner id or when that id is not indexed.
        /// </summary>
        private JObject Owner(JObject element)
        {
            return GetObject(element.GetOwnerId());
        }

        /// <summary>
        /// Filled by Initialize; an element with a repeated id replaces the earlier one.
        /// </summary>
        private Dictionary<string, JObject> idsToElements =  new Dictionary<string, JObject>();
        private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();

        private JObject document;

        private HashSet<JObject> visited;

        /// <summary>
        /// Cached only once it is non-null, so a discovery that finds no candidates runs again on
        /// the next read.
        /// </summary>
        private JObject root;

        public JObject Root
        {
            get
            {
                if (root is null)
                {
                    List<JObject> candidates = DiscoverParentlessModelElements().ToList();
                    if (candidates.Count is 0)
                    {
                        Logger.Error(StringTable.GetString(15272));
                    }
                    else if (candidates.Count > 1)
                    {
                        Logger.Error(StringTable.GetString(15292), string.Join(StringTable.GetString(15253), candidates.Select(candidate => $"{StringTable.GetString(15291)}{candidate.GetId()}{StringTable.GetString(15264)}{candidate.GetName()}{StringTable.GetString(15102)}")));
                    }
                    // Candidates whose type matches the first table value win, then the second,
                    // then the third; otherwise the first candidate is used.
                    root = candidates.FirstOrDefault(candidate => candidate.GetMagicType() == StringTable.GetString(15054))
                          ?? candidates.FirstOrDefault(candidate => candidate.GetMagicType() == StringTable.GetString(15062))
                          ?? candidates.FirstOrDefault(candidate => candidate.GetMagicType() == StringTable.GetString(15064))
                          ?? candidates.FirstOrDefault();
                }

                return root;
            }
        }

        /// <summary>
        /// Each element not yet visited starts an upward walk, and the set collects the chain ends
        /// that are found. An element with no owner is reached only through the walk of one of its
        /// descendants. For example, with C owned by B and B owned by A, starting at C gives {A}.
        /// Later starts at B or A add nothing, because both are already visited.
        /// </summary>
        private IEnumerable<JObject> DiscoverParentlessModelElements()
        {
            visited = new HashSet<JObject>();

            var topLevelElements = new HashSet<JObject>();

            using var enumerator = Objects.Reverse().GetEnumerator();
            while (enumerator.MoveNext())
            {
                var element = enumerator.Current;
                if (visited.Add(element))
                {
                    var topLevel = DiscoverToplevel(element);
                    if (topLevel is not null)
                    {
                        topLevelElements.Add(topLevel);
                    }
                }
            }
            visited = null;
            return topLevelElements;
        }

        private JObject DiscoverToplevel(JObject element)
        {
            var current = element;
            JObject topLevel = null;
            // The loop stops at the first element whose owner cannot be resolved; an element with
            // no owner returns null.
            while (Owner(current) is JObject owner)
            {
                current = owner;
                // Reaching an already visited element means the chain joins one already processed
                // (result already recorded) or loops; in both cases null is returned, except when
                // the element is the one just stepped onto or has no owner itself, in which case
                // it is returned as the top level.
                if (visited.Add(current) is false)
                {
                    // For example, with B owned by A and A owning itself, the walk steps from B
                    // onto A, sets topLevel to A, and then steps onto A again, so A is returned.
                    return ReferenceEquals(topLevel, current) || Owner(current) is null ? current : null;
                }
                topLevel = current;
            }

            return topLevel;
        }

        public IEnumerable<JObject> Objects => idsToElements.Values;
        public IEnumerable<string> Ids => idsToElements.Keys;

        public JObject GetObject(string id)
        {
            // Returns null both for a null id and for an id that is not indexed.
            return id is null || idsToElements.TryGetValue(id, out var element) is false ? null : element;
        }

        /// <summary>
        /// Blocks until the whole document has been parsed, and the top-level token must be an
        /// object. Every object token is counted, the document itself included, whether it has an
        /// id or not. For example, {"a":[{},{}]} returns 3. The index is not cleared, so a second
        /// call adds to it.
        /// </summary>
        public long Initialize(Stream mmsJsonStream, ReadOptions options)
        {
            string id = default;

            long count = default;

            using StreamReader streamReader = new StreamReader(mmsJsonStream);
            using JsonTextReader jsonReader = new JsonTextReader(streamReader);

            document = (JObject)JToken.ReadFromAsync(jsonReader, options.CancellationToken).Result;
            var elements = document.DescendantsAndSelf().Where(token => token.Type is JTokenType.Object).Select(token => token.Value<JObject>());

            foreach (var element in elements)
            {
                // The post-increment reports 0, 1, 2 and so on before each element.
                options.ReportProgress(count++, 0);
                id = element.GetId();
                if (string.IsNullOrEmpty(id) is false)
                {
                    idsToElements[id] = element;
                }
            }
            return count;
        }
    }
}
