/*
 * Warms up diagram rendering in the background by building a renderer from a template and
 * processing its element groups, logging any failure instead of throwing it.
 */
using System;
using System.Threading.Tasks;
using MelteBex.Components.Uml2Svg.Properties;
using Microsoft.Extensions.Logging;

namespace MelteBex.Components.Uml2Svg
{
    public class DiagramTemplateManager
    {
        private readonly ILogger<DiagramTemplateManager> _logger;

        public DiagramTemplateManager(ILogger<DiagramTemplateManager> logger)
        {
            _logger = logger;
        }

        /// <summary>
        /// Fire-and-forget: because it is async void, callers cannot await it, so a failure
        /// surfaces only through the catch below and the log.
        /// </summary>
        public async void StartPrimeCache(string template = null)
        {
            try
            {
                await PrimeCache(template);
            }
            catch (Exception exception)
            {
                _logger.LogError(exception, $"Failed to prime razor cache");
            }
        }

        private Task PrimeCache(string template = null)
        {
            return Task.Run(() =>
            {
                // A null template falls back to the bundled resource template.
                template ??= Resources.template;
                var renderer = new DiagramSvgRenderer(template);
                renderer.ProcessElementGroups();
            });
        }
    }
}
