using MelteBex.Components.Uml2Svg.Properties;
using Microsoft.Extensions.Logging;

namespace MelteBex.Components.Uml2Svg;

public class DiagramTemplateManager
{
    private readonly ILogger<DiagramTemplateManager> _log;
    public DiagramTemplateManager(ILogger<DiagramTemplateManager> logger)
    {
        _log = logger;
    }
    /// <summary>
    /// Pre-parses a razor template so that it is cached when running it for a diagram.
    /// </summary>
    /// <param name="template">Template to cache, leaving this empty will cache the default template.</param>
    public async void StartPrimeCache(string template = null)
    {
        // async void hands the caller no task, so an escaping exception would be rethrown on the
        // synchronization context. Failures are only logged here.
        try
        {
            await PrimeCache(template);
        }
        catch (Exception e)
        {
            _log.LogError(e, $"Failed to cache template");
            //The normal parsing should still work fine, this is just to speed it up.
        }

    }

    private Task PrimeCache(string template = null)
    {
        return Task.Run(() =>
        {
            // A null template primes the built-in default template instead.
            var templateString = template ?? Resources.template;
            var renderer = new DiagramRenderer(templateString);
            renderer.RenderGroups();
        });
    }
}
