/*
 * Loads all enumeration options of a project in one call, then attaches them to work item type
 * fields that arrive through a channel. LoadEnumsAsync must finish before FillEnumOptionsAsync
 * reads the channel, because a field whose enum is not yet in the dictionary is skipped with a
 * warning. A failed load leaves the dictionary empty, so every enum field then goes unmatched.
 * Fields without an enum name pass through untouched.
 */
using System.Collections.Immutable;
using System.Diagnostics;
using System.Threading.Channels;

using AlraNex.Connect.Common;
using AlraNex.Connect.Polarion.Components.RestApi.Contract;
using AlraNex.Connect.Polarion.Components.RestApi.Model;

using NLog;

namespace AlraNex.Connect.Polarion.Components.RestApi;

public class RestEnumOptionLoader
{
    private readonly ChannelReader<(string, RestWorkItemTypeField)> _channelReader;
    private readonly IPolarionRestClient _polarionRestClient;
    private readonly string _projectId;

    /// <summary>
    /// LoadEnumsAsync replaces this as a whole; it starts empty, so lookups made before loading
    /// simply miss.
    /// </summary>
    private IReadOnlyDictionary<string, EnumOption[]> _allEnumOptionsByName;
    protected static readonly Logger _logger = LogManager.GetCurrentClassLogger();

    public RestEnumOptionLoader(IPolarionRestClient polarionRestClient, string projectId, ChannelReader<(string, RestWorkItemTypeField)> channelReader)
    {
        _projectId = projectId;
        _polarionRestClient = polarionRestClient;
        _channelReader = channelReader;
        _allEnumOptionsByName = ImmutableDictionary<string, EnumOption[]>.Empty;
    }

    public IReadOnlyDictionary<string, EnumOption[]> AllEnumOptionsByName => _allEnumOptionsByName;

    public async Task LoadEnumsAsync(CancellationToken cancellationToken)
    {
        var sw = Stopwatch.StartNew();

        try
        {
            _logger.Info("LoadEnumsAsync() - entering...");
            var enumResult = await _polarionRestClient.GetAllEnumerationOptionsAsync(_projectId, cancellationToken).ConfigureAwait(false);
            if (!enumResult.IsSuccess)
            {
                _logger.Error($"LoadEnumsAsync() - Error loading enum options: {enumResult.ErrorMessage}");
                return;
            }

            // The null-forgiving operator relies on a successful result carrying a dictionary; the
            // reference is replaced, not merged with earlier options.
            _allEnumOptionsByName = enumResult.Item!;
            _logger.Info($"LoadEnumsAsync() - enumerations loaded. ({sw.Elapsed.TotalSeconds:0.0} s)");
        }
        finally
        {
            _logger.Info($"LoadEnumsAsync() - exit. ({sw.Elapsed.TotalSeconds:0.0} s)");
        }
    }

    public async Task FillEnumOptionsAsync(CancellationToken cancellationToken)
    {
        var sw = Stopwatch.StartNew();
        try
        {
            _logger.Info($"FillEnumOptionsAsync() - entering...");

            // Remembers field-and-enum pairs that were already warned about, so each missing
            // combination is logged only once per call.
            var handledEnumName = ImmutableHashSet<string>.Empty;

            // Runs until the writer completes the channel or the token is cancelled; the first
            // tuple element is ignored.
            await foreach ((_, var field) in _channelReader.ReadAllAsync(cancellationToken).ConfigureAwait(false))
            {
                if (string.IsNullOrEmpty(field.EnumName))
                {
                    continue;
                }

                if (!_allEnumOptionsByName.TryGetValue(field.EnumName, out var enumOptions))
                {
                    // The key combines field and enum, so field "severity" with enum "sev" gives
                    // "severity_sev"; the same missing enum on two fields therefore warns twice.
                    var key = field.Id + "_" + field.EnumName;
                    if (!handledEnumName.Contains(key))
                    {
                        handledEnumName = handledEnumName.Add(key);
                        _logger.Warn($"FillEnumOptionsAsync() - Cannot find options for enum '{field.EnumName}' (field-id: '{field.Id}'; workitem-type: '{field.WorkItemType.Id}')");
                    }
                    continue;
                }

                field.SetEnumOptions(enumOptions);
            }
        }
        catch (ChannelClosedException)
        {
            // A closed-channel error is logged and swallowed, so fields that were already
            // processed keep their options.
            _logger.Error("FillEnumOptionsAsync() - Channel was closed");
            return;
        }
        catch (Exception ex) when (ex is not OperationCanceledException)
        {
            // Other errors are logged and swallowed, while cancellation still propagates to the
            // caller.
            _logger.Error(ex, "FillEnumOptionsAsync() - error loading enumerations");
        }
        finally
        {
            _logger.Info($"FillEnumOptionsAsync() - exit. ({sw.Elapsed.TotalSeconds:0.0} s)");
        }
    }
}
