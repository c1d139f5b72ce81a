/*
 * Holds one instance's state: shared static patterns and limits, a per-instance map of error
 * entries grouped by string key, and a renderer built in the constructor from the same logger
 * factory and diagram generator given to the base.
 */
using MelteBex.Components.EAShapeScript2Svg;
using MelteBex.Components.EAShapeScript2Svg.EaShapeScript;
using MelteBex.Components.Uml2Svg.Utils;
using MelteBex.DataModels.MyUml.MyUmlObjects;
using Microsoft.Extensions.Logging;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace MelteBex.Components.Uml2Svg
{
    partial class ClassBoxSvgBuilder : DiagramComponentBase
    {
        public static readonly string DefaultText;
        private static readonly Regex NumberPattern;
        private readonly SequenceDiagramRenderer scriptRunner;
        internal static readonly int MaxErrorCount;
        private static readonly Regex TokenPattern;
        /// <summary>
        /// Created with the instance, so the map is never null; each key owns a separate list.
        /// </summary>
        private readonly Dictionary<string, List<ErrorEntry>> errorEntries = new Dictionary<string, List<ErrorEntry>>();
        public ClassBoxSvgBuilder(ILoggerFactory loggerFactory, DiagramGenerator diagramGenerator) : base(loggerFactory, diagramGenerator)
        {
            // The runner uses the builder's own logger factory and diagram generator instances.
            scriptRunner = new SequenceDiagramRenderer(loggerFactory, diagramGenerator);
        }
    }
}
