using AlraNex.Backend.Implementation.Manager;
using AlraNex.Backend.Implementation.UserSessions;
using AlraNex.Backend.Implementation.Utils;
using AlraNex.Backend.DataContracts.Models;
using AlraNex.Backend.DataContracts.Models.UserSavedFilters;
using AlraNex.Configuration;
using AlraNex.GitIntegration;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;
using System.Diagnostics;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;

namespace AlraNex.Blazor.Services
{
    public class FilterService
    {
        private const string FilterParserFunctionName = "AlraNex.ElementSearchService.reloadFilterParser";
        private const string FilterParserFile = "https://alranex.assets/filter-parser.js";
        private const string FilterParserApi = "api/filter/parser";

        public enum Visibility { Private, Public };
        public static string[] VISUAL_FLAGS = new string[] { "$HideGraphicalChanges", "$OnlyMatchingChildElements" };

        private static readonly string[] _wwwrootFolders = new string[] { "wwwroot", "wwwroot/_content/AlraNex.Blazor" };
        private static readonly string _generatedFilterParserFile = Path.Combine(Path.GetTempPath(), "AlraNex/PegJS/element-search-grammar.js");
        private static readonly string _tempSearchGrammarFile = Path.Combine(Path.GetTempPath(), "AlraNex/PegJS/element-search-grammar.pegjs");
        private static readonly bool _isWindowsPlatform = RuntimeInformation.IsOSPlatform(OSPlatform.Windows);
        private static readonly string _nodeJsFileName = _isWindowsPlatform ? "node.exe" : "node";
        private static readonly string _nodeJs = Path.Combine(CurrentDirectory, "NodeJS/" + _nodeJsFileName);
        private static readonly string _pegJs = Path.Combine(CurrentDirectory, "PegJS/bin/pegjs");
        private static readonly string _usedHintsFile = Path.Combine(AlraNexConfiguration.Paths.FilterParserFolder, "HINTS");
        private static readonly string _alraNexVersionFile = Path.Combine(AlraNexConfiguration.Paths.FilterParserFolder, "VERSION");

        private readonly ILogger _logger;
        private UserSavedFiltersManager? manager;
        private BlazorAppContext blazorAppContext;

        /// <summary>
        /// Content of the generated filter parser script (element-search-grammar.js).
        /// </summary>
        public static string? FilterParser;


        public FilterService(BlazorAppContext blazorAppContext)
        {
            this.blazorAppContext = blazorAppContext;
            this._logger = blazorAppContext.CreateLogger<FilterService>();
        }

        private static string OriginalFilterParserFile => GetFileFromWwwRoot("script/peg/element-search-grammar.js");
        private static string OriginalSearchGrammarFile => GetFileFromWwwRoot("script/peg/element-search-grammar.pegjs");

        private static string GetFileFromWwwRoot(string filePath)
        {
            // Checks the folders in order and returns the first hit. If no folder has the file,
            // the relative path is returned unchanged and later file access resolves it against
            // the working directory.
            foreach (string folder in FilterService._wwwrootFolders)
            {
                string fullPath = Path.Combine(CurrentDirectory, folder, filePath);
                if (File.Exists(fullPath))
                {
                    return fullPath;
                }
            }
            return filePath;
        }

        private static string CurrentDirectory => AppContext.BaseDirectory;

        /// <summary>
        /// Created on first use, so building the service does not touch the session context.
        /// </summary>
        private UserSavedFiltersManager Manager => manager ??= new UserSavedFiltersManager(blazorAppContext.Context);

        public UserSavedFilters PublicFilters => Manager.PublicFilters;
        public UserSavedFilters PrivateFilters => Manager.PrivateFilters;

        public bool IsPrivateFilter(UserSavedFilter filter)
        {
            // Matches by reference equality, so an equal-looking copy of a stored filter is not
            // reported as private.
            return Manager.PrivateFilters.ImpactedElements.Values.Where(f => f == filter).Any() ||
                   Manager.PrivateFilters.ImpactedDiagrams.Values.Where(f => f == filter).Any();
        }

        public bool IsPublicFilter(UserSavedFilter filter)
        {
            return Manager.PublicFilters.ImpactedElements.Values.Where(f => f == filter).Any() ||
                   Manager.PublicFilters.ImpactedDiagrams.Values.Where(f => f == filter).Any();
        }


        public UserSavedFilter FormatFilter(string filterQuery, string? filterName = null)
        {
            // A null query is stored as empty text, so UserSavedFilter never receives null here.
            if (filterQuery == null) { filterQuery = ""; }

            // Note: FilterName 'key' must be formatted to be a valid identifier.
            // Always starts with "#", name length is maximum 100 characters in total, words are separated by underscores, e.g.:
            // #Design_Patterns_And_More_(With_E)
            string name = "";
            if (!String.IsNullOrWhiteSpace(filterName))
            {
                // Cuts to 99 characters before the "#" is added, giving at most 100 in total. The
                // cut happens before Trim, so leading spaces count toward the limit, and only
                // plain spaces become underscores; tabs or other whitespace stay as they are.
                name = (filterName.Length > 99 ? filterName.Substring(0, 99) : filterName).Trim().Replace(" ", "_");
            }

            // An empty or blank name still yields "#", so every formatted name starts with "#".
            if (!name.StartsWith("#"))
            {
                name = "#" + name;
            }

            return new UserSavedFilter(name, filterQuery) { EditName = name };
        }

        public SaveFilterStatus SavePrivateFilter(UserSavedFilter.FilterTarget target, UserSavedFilter filter)
        {
            return Manager.SavePrivateFilter(target, filter);
        }

        public void DeletePrivateFilter(UserSavedFilter.FilterTarget target, UserSavedFilter filter)
        {
            Manager.DeletePrivateFilter(target, filter);
        }

        public Dictionary<string, UserSavedFilter> GetPublicFilters(bool elements)
        {
            return Manager.PublicFilters.Get(elements);
        }

        public Dictionary<string, UserSavedFilter> GetPrivateFilters(bool elements)
        {
            return Manager.PrivateFilters.Get(elements);
        }


        public string Resolve(string query, bool isImpactedElements)
        {
            // Empty or whitespace-only queries resolve to an empty string without touching the
            // saved filters.
            if (String.IsNullOrWhiteSpace(query)) { return ""; }

            query = String.IsNullOrWhiteSpace(query) ? "" : query;
            // Order matters: private filters run first, so once a name is expanded from the
            // private set the public filter of the same name no longer finds it.
            foreach (UserSavedFilters filters in new UserSavedFilters[] { Manager.PrivateFilters, Manager.PublicFilters })
            {
                // Note: private filters need to be resolved before public ones, because of potential name collisions (private overrides public name)
                // This has to be a do-while loop, because the order of filters is not necessarily the same as the order of definition
                // (e.g. #MyFilter: #A & #B, #A: #B)
                bool replaced = false;
                Dictionary<string, UserSavedFilter> relevantFilters = isImpactedElements ? filters.ImpactedElements : filters.ImpactedDiagrams;
                // Repeats the whole pass until a full sweep makes no change, so nested references
                // are expanded whatever the dictionary order. A filter whose query refers back to
                // itself, directly or through others, keeps changing the text, so the number of
                // passes is bounded by the number of filters plus one.
                int passes = 0;
                do
                {
                    replaced = false;
                    foreach (UserSavedFilter filter in relevantFilters.Values)
                    {
                        // Filters whose name equals their own query are skipped, because replacing
                        // such a name would yield the same text on every pass.
                        if (filter.Name.Trim().StartsWith("#") && filter.Name != filter.Query)
                        {
                            string old = query;
                            try
                            {
                                // Note: add/remove blank left/right for easier search & replace of whole words
                                query = Regex.Replace(" " + query + " ", @"\s+" + Regex.Escape(filter.Name) + @"\s+", " " + filter.Query + " ");
                                // Compares trimmed text so that the padding spaces added above
                                // never count as a replacement on their own.
                                replaced |= (old.Trim() != query.Trim());
                            }
                            catch (Exception e)
                            {
                                _logger.LogWarning(e, e.Message);
                                // the filter query stays the same
                            }
                        }
                    }
                }
                while (replaced && ++passes <= relevantFilters.Count);
            }
            // note: remove the flag tokens and put them all at the end, so we don't have to understand and output them through the parser
            foreach (string flag in VISUAL_FLAGS)
            {
                if (query.Contains(flag))
                {
                    try
                    {
                        // Removes every occurrence of the flag and appends it once at the end, so
                        // a flag given twice appears once in the result. Example:
                        // "$HideGraphicalChanges #x" becomes " #x $HideGraphicalChanges" before
                        // the final trim.
                        query = Regex.Replace(query, @"\$" + flag.Substring(1) + @"\b", "") + " " + flag;
                    }
                    catch (Exception e)
                    {
                        _logger.LogWarning(e, e.Message);
                        // the filter query stays the same
                    }
                }
            }
            return query.Trim();
        }

        public UserSavedFilters? Get(Visibility visibility)
        {
            return visibility switch
            {
                Visibility.Private => PrivateFilters,
                Visibility.Public => PublicFilters,
                _ => null,
            };
        }

        // Note: calling 'pegjs' by invoking node and passing the script PegJS/bin/pegjs, e.g.:
        // node PegJS/bin/pegjs element-search-grammar.pegjs
        public void SetAdditionalAutoCompleteHints(string[] hints)
        {
            // (1) check if alranex was recently upgraded, clear caches to regenerate
            if (File.Exists(_alraNexVersionFile))
            {
                try
                {
                    Version usedVersion = new(File.ReadAllText(_alraNexVersionFile));
                    // An older stored version clears the whole parser folder, including HINTS, so
                    // the up-to-date check below cannot reuse a parser built by an earlier
                    // release. An unreadable version string is only logged.
                    if (usedVersion < AlraNexVersion.Short)
                    {
                        Helper.SafeDeleteDirectoryRecursively(_logger, AlraNexConfiguration.Paths.FilterParserFolder);
                    }
                }
                catch (Exception e)
                {
                    _logger.LogWarning(e, e.Message);
                }
            }

            // (2) build a new filter parser using the given optional hints for better auto complete
            if (hints.Any())
            {
                try
                {
                    // Reverses the caller's array in place, so the caller sees the new order too.
                    // Both the saved HINTS comparison and the generated grammar use this reversed
                    // order.
                    Array.Reverse(hints); // latest hints are probably more "important"
                    if (File.Exists(_usedHintsFile))
                    {
                        try
                        {
                            string usedHints = File.ReadAllText(_usedHintsFile);
                            // An exact, order-sensitive match with the hints stored at the last
                            // successful build skips regeneration. HINTS is only written in the
                            // Enterprise branch of ReloadFilterStringParser, so other editions
                            // always regenerate.
                            if (!String.IsNullOrWhiteSpace(usedHints) && usedHints == String.Join(';', hints))
                            {
                                _logger.LogInformation("Filter string parser is already up-to-date.");
                                // make sure we use it, which may not yet be the case after selecting a different repository
                                ReloadFilterParser(hints);
                                return; // up-to-date
                            }
                        }
                        catch (Exception e)
                        {
                            _logger.LogWarning(e, e.Message);
                            // filter string parser will be updated
                        }
                    }

                    // The steps must run in this order: the grammar copy has to contain the hints
                    // before pegjs reads it, and post-processing needs the FilterParser text that
                    // generation sets.
                    PreProcessTemporarySearchGrammar(hints);
                    if (GenerateFilterStringParser())
                    {
                        _logger.LogInformation("Successfully generated filter string parser.");
                    }
                    else
                    {
                        // Throwing sends control to the catch below, which falls back to the
                        // default parser instead of publishing a half-built one.
                        throw new System.ApplicationException("An error occured during generation of search grammar using pegjs.");
                    }
                    PostProcessGeneratedFilterParser(); // module export variables etc.
                    ReloadFilterStringParser(hints);
                    _logger.LogInformation($"Successfully generated filter string parser using {hints.Count()} additional hints for auto-completion.");
                }
                catch (Exception e)
                {
                    _logger.LogWarning(e, e.Message);
                    _logger.LogWarning($"An error occurred while setting additional auto complete hints. Falling back to default filter string parser from {OriginalFilterParserFile}.");
                    UseFallbackFilterParser(); // error, remove from cache and use default again
                }
            }
            else
            {
                UseFallbackFilterParser(); // we clear old hints, empty caches (e.g. no more repositories used)
            }
        }

        private void PreProcessTemporarySearchGrammar(string[] hints)
        {
            // clean and fresh start on every application restart
            Directory.CreateDirectory(Path.GetDirectoryName(_tempSearchGrammarFile)!);
            // Overwrites any earlier copy, so hints from an earlier call never add up in the
            // grammar.
            File.Copy(OriginalSearchGrammarFile, _tempSearchGrammarFile, true);

            // add additional auto complete hints to the '_temp' grammar file
            if (File.Exists(_tempSearchGrammarFile))
            {
                string[] lines = File.ReadLines(_tempSearchGrammarFile).ToArray();
                
                // add additional hints to variable
                for (int i = 0; i < lines.Length; i++)
                {
                    string current = lines[i].Trim();
                    if (current.StartsWith("let changeTypes = "))
                    {
                        // Only the first line starting with the declaration is changed. The hints
                        // are inserted unescaped inside single quotes, so a hint containing a
                        // quote changes the script text.
                        lines[i] = lines[i].Replace(@"let changeTypes = ['", @"let changeTypes = ['" + String.Join("', '", hints) + "', '");
                        break;
                    }
                }

                // add additional hints to term "change"
                string alternatives = $"\"{String.Join("\"i\n    \t/ \"", hints)}\"i\n    \t/ ";
                string content = String.Join('\n', lines);
                // If the grammar file does not have this exact layout, nothing is replaced and the
                // hints reach only the changeTypes list.
                content = Regex.Replace(content, @"changeTypeNoSpace\n\s*= t\:\(", $"changeTypeNoSpace\n\t= t:({alternatives}");

                // save temporary search grammar file
                File.WriteAllText(_tempSearchGrammarFile, content);
                _logger.LogInformation("Successfully pre-processed temporary search grammar.");
            }
            else
            {
                _logger.LogWarning($"Could not pre-process temporary search grammar.");
            }
        }

        private bool GenerateFilterStringParser()
        {
            string generatorFolder = Path.GetDirectoryName(_generatedFilterParserFile)!;
            // Node is copied next to the grammar because on Windows cmd.exe runs "node.exe" by a
            // relative name from the working directory. The pegjs argument passes only the
            // grammar's file name for the same reason.
            string nodeExe = Path.Combine(generatorFolder, _nodeJsFileName);
            // Throws if the target folder does not exist; PreProcessTemporarySearchGrammar creates
            // it first.
            File.Copy(_nodeJs, nodeExe, true);

            string arguments = $"\"{_pegJs}\" {Path.GetFileName(_tempSearchGrammarFile)}";
            if (_isWindowsPlatform)
            {
                arguments = "/c node.exe " + arguments;
            }
            _logger.LogInformation("Now calling pegjs using arguments: " + arguments + " in directory: " + generatorFolder);
            Process process = new()
            {
                StartInfo = new ProcessStartInfo
                {
                    FileName = _isWindowsPlatform ? "cmd.exe" : nodeExe,
                    Arguments = arguments,
                    WorkingDirectory = generatorFolder,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                    UseShellExecute = false,
                    CreateNoWindow = true
                }
            };
            StringBuilder output = new();
            StringBuilder error = new();
            process.OutputDataReceived += (sender, e) => output.AppendLine(e.Data);
            process.ErrorDataReceived += (sender, e) => error.AppendLine(e.Data);
            process.Start();
            // Asynchronous reading of both streams keeps the child from blocking on a full pipe
            // while WaitForExit waits.
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            process.WaitForExit();
            if (!String.IsNullOrWhiteSpace(output.ToString())) { _logger.LogInformation(output.ToString()); }
            if (!String.IsNullOrWhiteSpace(error.ToString())) { _logger.LogWarning(error.ToString()); }
            if (process.ExitCode == 0 && File.Exists(_generatedFilterParserFile))
            {
                // FilterParser is set only on success. Because the folder is deleted right after,
                // this is the only point at which the output can be read.
                FilterParser = File.ReadAllText(_generatedFilterParserFile);
            }
            
            // clean temporary files again, so we have a fresh start if the application gets re-started
            Helper.SafeDeleteDirectoryRecursively(_logger, Path.GetDirectoryName(_generatedFilterParserFile)!);
            
            // Can return true while FilterParser still holds an older value if the exit code was 0
            // but no output file exists.
            return process.ExitCode == 0;
        }

        private void PostProcessGeneratedFilterParser()
        {
            // remove module exports
            FilterParser = Regex.Replace(FilterParser!, @"module\.exports = \{\n.*,\n.*\n\};", "");

            // add root object AlraNex which contains pegjs functions
            FilterParser = "window.AlraNex.ElementSearchGrammar = {};\n\n(function (ElementSearchGrammar) {\n\nElementSearchGrammar.parse = peg$parse;\n\n" +
                FilterParser + "})(window.AlraNex.ElementSearchGrammar);";
            _logger.LogInformation("Successfully post-processed generated filter string parser.");
        }

        private void ReloadFilterStringParser(string[] hints)
        {
            // Only the Enterprise edition saves the parser together with the HINTS and VERSION
            // markers, so later calls can detect an unchanged parser. A failure to save is logged
            // and the page is still reloaded.
            if (UserSessionManager.CurrentEdition == Edition.Enterprise)
            {
                // We store filter parser on server to improve loading times. This way client already has a cached version of the filter parser script. 
                // The api/filter/parser endpoint is used, because scripts from external urls are blocked.
                try
                {
                    Directory.CreateDirectory(AlraNexConfiguration.Paths.FilterParserFolder);
                    File.WriteAllText(Path.Combine(AlraNexConfiguration.Paths.FilterParserFolder, "filter-parser.js"), FilterParser);
                    File.WriteAllText(_usedHintsFile, String.Join(';', hints));
                    File.WriteAllText(_alraNexVersionFile, AlraNexVersion.Short.ToString());
                }
                catch (Exception dex)
                {
                    _logger.LogWarning(dex, dex.Message);
                    // unable to persist filter parser, we just reload it again and try the next time we need it
                }
            }

            ReloadFilterParser(hints);
        }

        private void ReloadFilterParser(string[] hints)
        {
            // We store filter parser on server to improve loading times. This way client already has a cached version of the filter parser script. 
            // The api/filter/parser endpoint is used, because scripts from external urls are blocked.
            string parserFilePath = UserSessionManager.CurrentEdition == Edition.Enterprise ?
                FilterParserFile : FilterParserApi;
            try
            {
                // Not awaited: a failed JS call shows up in the returned task, not in this catch,
                // which only sees synchronous exceptions.
                blazorAppContext.JS.InvokeVoidAsync(FilterParserFunctionName, new object[] { hints, parserFilePath });
            }
            catch (Exception ex)
            {
                _logger.LogWarning(ex, ex.Message);
                // auto complete fails now, but otherwise continue
            }
        }

        private void UseFallbackFilterParser()
        {
            try
            {
                FilterParser = File.ReadAllText(OriginalFilterParserFile);
            }
            catch (Exception e)
            {
                _logger.LogWarning(e, e.Message);
                // FilterParser last valid value is used, although further auto complete impacts are not desired
            }
            finally
            {
                // Runs even if reading the default file failed, so the page always reloads with
                // empty hints. In Enterprise this also writes an empty HINTS file, which never
                // counts as up to date.
                ReloadFilterStringParser(new string[0]);
            }
        }

        public async Task IgnoreInvalidPublicFilters()
        {
            HashSet<string> collisionsFilterName = new HashSet<string>();
            List<string> ignoredFilterNames = Manager.IgnoredPublicFilters.Select(filter => filter.Name).ToList<string>();

            HashSet<string> collisionsInvalidFilterName = new HashSet<string>();

            foreach (UserSavedFilter.FilterTarget target in new UserSavedFilter.FilterTarget[] 
            { 
                UserSavedFilter.FilterTarget.ImpactedElements, 
                UserSavedFilter.FilterTarget.ImpactedDiagrams 
            })
            {
                // Works on a copy, because matching filters are removed from PublicFilters inside
                // the loop.
                List<UserSavedFilter> filters = new(PublicFilters.Get(target == UserSavedFilter.FilterTarget.ImpactedElements).Values);
                if (target == UserSavedFilter.FilterTarget.ImpactedElements)
                {
                    // The public filters' invalid filter lists are added here so that they are reported and
                    // removed together with the others.
                    filters.AddRange(PublicFilters.InvalidElementFilters);
                }
                else if (target == UserSavedFilter.FilterTarget.ImpactedDiagrams)
                {
                    filters.AddRange(PublicFilters.InvalidDiagramFilters);
                }

                foreach (UserSavedFilter publicFilter in filters)
                {
                    if (!UserSavedFilters.IsValidFilterName(publicFilter) || !UserSavedFilters.IsValidFilterQuery(publicFilter))
                    {
                        collisionsInvalidFilterName.Add(publicFilter.Name);
                        PublicFilters.Remove(target, publicFilter);
                    }

                    // Checks against the current PublicFilters, from which earlier duplicates may
                    // already be removed. The first of two same-named public filters is therefore
                    // removed and the second, now unique, is kept. A filter already removed as
                    // invalid can still be reported here as a collision.
                    bool hasNameCollision = HasNameCollisionWith(publicFilter, PrivateFilters, target) ||
                                            HasNameCollisionWith(publicFilter, PublicFilters, target);
                    if (hasNameCollision)
                    {
                        collisionsFilterName.Add(publicFilter.Name);
                        PublicFilters.Remove(target, publicFilter);
                    }
                }
            }

            if (collisionsInvalidFilterName.Any() || collisionsFilterName.Any() || ignoredFilterNames.Any())
            {
                // Filter names are HTML-encoded because they come from shared data and are shown
                // as markup in the toast.
                string html = $"{(collisionsInvalidFilterName.Count == 0 ? "" : $"<span title=\"A valid filter id:\nstarts with #\nis unique\nis a single word\ndoesn't use whitespace\">Invalid filter id</span>:<br><ul><li>{String.Join("</li><li>", collisionsInvalidFilterName.Select(n => WebUtility.HtmlEncode(n)))}</li></ul>")}" +
                             $"{(collisionsFilterName.Count == 0 ? "" : $"<span title=\"Another filter using the same id has been found\">Already defined filter id</span>:<br><ul><li>{String.Join("</li><li>", collisionsFilterName.Select(n => WebUtility.HtmlEncode(n)))}</li></ul>")}" +
                             $"{(ignoredFilterNames.Count == 0 ? "" : $"<span title=\"Another filter using the same query has been found\">Already defined filter query</span>:<br><ul><li>{String.Join("</li><li>", ignoredFilterNames.Select(n => WebUtility.HtmlEncode(n)))}</li></ul>")}";

                await blazorAppContext.ToastService.ShowWarning(html, "These Public Filters were ignored", false);
            }
        }

        private static bool HasNameCollisionWith(UserSavedFilter filter, UserSavedFilters filters, UserSavedFilter.FilterTarget target)
        {
            // Compares references so that a filter does not collide with itself. Names are
            // compared case-sensitively.
            return filters.Get(target == UserSavedFilter.FilterTarget.ImpactedElements).Values.Where
                (other => other != filter && other.Name == filter.Name).Any();
        }

        private static bool HasQueryCollisionWith(UserSavedFilter filter, UserSavedFilters filters, UserSavedFilter.FilterTarget target)
        {
            return filters.Get(target == UserSavedFilter.FilterTarget.ImpactedElements).Values.Where(
                other => other != filter && other.Query == filter.Query).Any();
        }
    }
}
