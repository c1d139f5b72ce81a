/*
 * Holds a diagram and a hyperlink's source and target elements in readonly fields, exposed only
 * through private properties.
 */
using MelteBex.WeltaTro.References.DataModels;
using DataModels = MelteBex.DataModels.MyUml.Uml2;
using DataModelsClasses = MelteBex.DataModels.MyUml.Uml2.Classes;
using DataModelsDiagramInterchange = MelteBex.DataModels.MyUml.DiagramInterchange;
using Uml = MelteBex.DataModels.MyUml;

/// <summary>
/// The class declares no constructor, so it chains to the parameterless base constructor. That
/// constructor resolves no source or target element.
/// </summary>
[ReferenceName(DisplayName = "Hyperlink Reference")]
internal class HyperlinkReference : ReferenceBase
{
   private readonly DataModelsDiagramInterchange.IMyDiagram diagram;
   private readonly DataModelsClasses.IMyNamedElement hyperlinkSource;
   private readonly DataModelsClasses.IMyNamedElement hyperlinkTarget;
   private DataModelsDiagramInterchange.IMyDiagram Diagram => diagram;
   private DataModelsClasses.IMyNamedElement HyperlinkSource => hyperlinkSource;
   private DataModelsClasses.IMyNamedElement HyperlinkTarget => hyperlinkTarget;
}
