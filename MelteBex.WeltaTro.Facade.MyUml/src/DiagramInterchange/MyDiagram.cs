/*
 * Presents a diagram element as typed settings that are kept in the wrapped intermediate object.
 * The diagram type is read from the "diagram-type" meta-info tag. Every other setting is a
 * property in the "DiagramDefinitions" namespace, read with a fixed default when it is absent.
 * Each setter writes the value as an invariant string through AddOrUpdateProperty and stores the
 * returned object back as IntermediateObject. Graph edges and nodes are not stored separately;
 * they are filtered by interface type out of the owned elements.
 */
using MelteBex.DataModels.MyUml.DiagramInterchange;
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes;

namespace MelteBex.WeltaTro.Facade.MyUml.DiagramInterchange
{
    internal class MyDiagram : MyNamedElement, IMyDiagram
    {
        public DiagramTypes DiagramType
        {
            get
            {
                // A missing tag is treated as the text "undefined", so the enum conversion below
                // always receives a string and never null.
                string diagramType = IntermediateObject.MetaInfo.GetInfoTag("diagram-type");
                if (diagramType == null)
                    diagramType = "undefined";
                // A leading "type=" is removed before conversion, so a tag such as "type=Foo" is
                // parsed as "Foo"; a tag without that prefix is parsed unchanged.
                return diagramType.Replace("type=", "").ToEnum<DiagramTypes>();
            }
            // Writes the plain invariant string without the "type=" prefix; the getter accepts
            // both forms because the Replace call does nothing when the prefix is absent.
            set => SetInfoTag("diagram-type", value.ToInvariantString());
        }

        public MyDiagram(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade) { }

		public override AllUmlTypes UmlType => AllUmlTypes.ea_Diagram;

		public int Cx
        {
            // Returns 800 when the diagram has no "cx" property.
            get => IntermediateObject.GetPropertyValue("cx","DiagramDefinitions", 800);
            // The object returned by AddOrUpdateProperty replaces IntermediateObject, so later
            // reads go to that returned object; every other setter in this class follows the same
            // pattern.
            set => IntermediateObject = IntermediateObject.AddOrUpdateProperty("cx","DiagramDefinitions", value.ToInvariantString());
        }

        public int Cy
        {
            // Returns 1100 when the diagram has no "cy" property.
            get => IntermediateObject.GetPropertyValue("cy","DiagramDefinitions", 1100);
            set => IntermediateObject = IntermediateObject.AddOrUpdateProperty("cy","DiagramDefinitions", value.ToInvariantString());
        }

        public bool HighlightImports
        {
            get => IntermediateObject.GetPropertyValue("HighlightImports", "DiagramDefinitions", false);
            set => IntermediateObject = IntermediateObject.AddOrUpdateProperty("HighlightImports", "DiagramDefinitions", value.ToInvariantString());
        }

        public bool IsLocked
        {
            get => IntermediateObject.GetPropertyValue("IsLocked", "DiagramDefinitions", false);
            set => IntermediateObject = IntermediateObject.AddOrUpdateProperty("IsLocked", "DiagramDefinitions", value.ToInvariantString());
        }

        public DiagramOrientationKinds Orientation
        {
            // Falls back to default(DiagramOrientationKinds), the enum member whose value is zero.
            get => IntermediateObject.GetPropertyValue("Orientation", "DiagramDefinitions", default(DiagramOrientationKinds));
            set => IntermediateObject = IntermediateObject.AddOrUpdateProperty("Orientation", "DiagramDefinitions", value.ToInvariantString());
        }

        public long Scale
        {
            // The default is the long 100L, so the generic overload reads the value as a long.
            get => IntermediateObject.GetPropertyValue("Scale", "DiagramDefinitions", 100L);
            set => IntermediateObject = IntermediateObject.AddOrUpdateProperty("Scale", "DiagramDefinitions", value.ToInvariantString());
        }

        public bool ShowDetails
        {
            get => IntermediateObject.GetPropertyValue("ShowDetails", "DiagramDefinitions", true);
            set => IntermediateObject = IntermediateObject.AddOrUpdateProperty("ShowDetails", "DiagramDefinitions", value.ToInvariantString());
        }

        public bool ShowPackageContents
        {
            get => IntermediateObject.GetPropertyValue("ShowPackageContents", "DiagramDefinitions", true);
            set => IntermediateObject = IntermediateObject.AddOrUpdateProperty("ShowPackageContents", "DiagramDefinitions", value.ToInvariantString());
        }

        public bool ShowPrivate
        {
            get => IntermediateObject.GetPropertyValue("ShowPrivate", "DiagramDefinitions", true);
            set => IntermediateObject = IntermediateObject.AddOrUpdateProperty("ShowPrivate", "DiagramDefinitions", value.ToInvariantString());
        }

        public bool ShowProtected
        {
            get => IntermediateObject.GetPropertyValue("ShowProtected", "DiagramDefinitions", true);
            set => IntermediateObject = IntermediateObject.AddOrUpdateProperty("ShowProtected", "DiagramDefinitions", value.ToInvariantString());
        }

        public bool ShowPublic
        {
            get => IntermediateObject.GetPropertyValue("ShowPublic", "DiagramDefinitions", true);
            set => IntermediateObject = IntermediateObject.AddOrUpdateProperty("ShowPublic", "DiagramDefinitions", value.ToInvariantString());
        }

        /// <summary>
        /// OfType is deferred, so each enumeration filters the current OwnedElements again and
        /// never holds a copy.
        /// </summary>
        public IEnumerable<IMyGraphEdge> GraphEdges => OwnedElements.OfType<IMyGraphEdge>();

        public IEnumerable<IMyGraphNode> GraphNodes => OwnedElements.OfType<IMyGraphNode>();
    }
}
