/*
 * A diagram converter that passes its logger factory and caller both to its base class and to a
 * LifelineSvgConverter it creates and keeps.
 */
using MelteBex.Components.EAShapeScript2Svg;
using MelteBex.Components.Uml2Svg;
using Microsoft.Extensions.Logging;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text.RegularExpressions;

internal partial class ClassDiagramLayouter : DiagramConverterBase
{
    private readonly LifelineSvgConverter renderer;
    /// <summary>
    /// Starts empty; each string key holds its own list of entries.
    /// </summary>
    private readonly Dictionary<string, List<EaShapeScript.ErrorEntry>> errorEntries = [];

    public ClassDiagramLayouter(ILoggerFactory loggerFactory, DiagramGenerator caller) : base(loggerFactory, caller)
    {
        renderer = new LifelineSvgConverter(loggerFactory, caller);
    }
}
