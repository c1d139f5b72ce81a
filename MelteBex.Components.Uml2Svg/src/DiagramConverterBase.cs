// Base of the DiagramGenerator generation's converters (ClassDiagramLayouter, ConnectorSvgBuilder,
// LifelineSvgConverter), written from its callers: the generator they report bounds to and read
// the template, shape lookups and switches from, and the diagram it is converting.
using MelteBex.Components.Uml2Svg;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using Microsoft.Extensions.Logging;

internal abstract class DiagramConverterBase
{
    protected readonly ILoggerFactory LoggerFactory;
    protected readonly ILogger Logger;

    protected DiagramConverterBase(ILoggerFactory loggerFactory, DiagramGenerator diagramGenerator)
    {
        LoggerFactory = loggerFactory;
        Logger = loggerFactory.CreateLogger(GetType());
        BoundsTracker = diagramGenerator;
    }

    protected DiagramGenerator BoundsTracker { get; }

    /// <summary>The diagram the generator is converting now (set by Generate).</summary>
    protected IMyDiagram CurrentDiagram => BoundsTracker.Diagram;
}
