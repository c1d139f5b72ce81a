/*
 * Gives derived diagram components shared access to a logger factory, a logger and the
 * DiagramGenerator passed in at construction.
 */
using MelteBex.Components.Uml2Svg;
using MelteBex.Components.Uml2Svg.Properties;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using Microsoft.Extensions.Logging;

internal abstract class DiagramComponentBase
{
    protected ILoggerFactory LoggerFactory;
    protected ILogger Logger;
    readonly DiagramGenerator diagramGenerator;
    protected DiagramGenerator DiagramGenerator => this.diagramGenerator;
    /// <summary>
    /// Read from the generator on every access, so it follows whatever diagram the generator
    /// currently holds.
    /// </summary>
    protected IMyDiagram Diagram => this.DiagramGenerator.Diagram;
    protected DiagramComponentBase(ILoggerFactory loggerFactory, DiagramGenerator diagramGenerator)
    {
        this.diagramGenerator = diagramGenerator;
        this.LoggerFactory = loggerFactory;
        this.Logger = loggerFactory.CreateLogger<ConnectorSvgBuilder>();
    }
}
