namespace MelteBex.WeltaTro.Converter.MyUmlAndEa
{
    using System.Linq;
    using MelteBex.DataModels.MyUml;
    using MelteBex.DataModels.MyUml.Uml2;
    using MelteBex.DataModels.MyUml.Uml2.Actions.BasicActions;
    using MelteBex.DataModels.MyUml.Uml2.Actions.IntermediateActions;
    using MelteBex.DataModels.MyUml.Uml2.Actions.StructuredActions;
    using MelteBex.DataModels.MyUml.Uml2.Activities;
    using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
    using MelteBex.DataModels.MyUml.Uml2.Communications;
    using MelteBex.DataModels.MyUml.Uml2.CompleteStructures;
    using MelteBex.DataModels.MyUml.Uml2.DeploymentsAndConfigurations;
    using MelteBex.DataModels.MyUml.Uml2.Interactions;
    using MelteBex.DataModels.MyUml.Uml2.StateMachines;
    using MelteBex.WeltaTro.Adapter.MyUml_and_Ea.Converter.Conversion;
    using MelteBex.WeltaTro.Contracts;
    using MelteBex.WeltaTro.Contracts.Extensions;
    using MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion;
    using MelteBex.WeltaTro.Converters;
    using MelteBex.WeltaTro.Extensions;
    using global::MelteBex.DataModels.EaDb;
    using global::MelteBex.DataModels.MyUml.Uml2.Actions.CompleteActions;
    using global::MelteBex.DataModels.MyUml.Uml2.Actions.CompleteStructuredActivities;
    using global::MelteBex.DataModels.MyUml.Uml2.Actions.ExtraStructuredActivities;
    using global::MelteBex.DataModels.MyUml.Uml2.Actions.StandardActions;
    using global::MelteBex.DataModels.MyUml.Uml2.AuxiliaryConstructs;
    using global::MelteBex.DataModels.MyUml.Uml2.BasicBehaviors;
    using global::MelteBex.DataModels.MyUml.Uml2.Classes;
    using NLog;

    /// <summary>
    /// Converter for MyUml to EaDB
    /// </summary>
    public partial class ToEaDbConverter : UmlTypeConverter<ToEaDBConversionData>
    {
        /// <summary>
        /// Converts the data for WriteStructuralFeatureAction
        /// </summary>
        /// <param name="convData">conversion data instance.</param>
        /// <returns>always <c>true</c>.</returns>
        protected override bool Convert_WriteStructuralFeatureAction(ToEaDBConversionData convData)
        {
            // Writes three fixed key/value pairs for every WriteStructuralFeatureAction, whatever
            // the source element holds.
            this.xtf(convData, "key-a", "value-a");
            this.xtf(convData, "key-b", "value-b");
            this.xtf(convData, "key-c", "value-c");

            return true;
        }

        /// <summary>
        /// Converts the data for WriteVariableAction
        /// </summary>
        /// <param name="convData">conversion data instance.</param>
        /// <returns>always <c>true</c>.</returns>
        protected override bool Convert_WriteVariableAction(ToEaDBConversionData convData)
        {
            // Writes one fixed key/value pair for every WriteVariableAction, whatever the source
            // element holds.
            this.xtf(convData, "key-d", "value-d");
            return true;
        }

        /// <summary>
        /// Converts the data for Diagram
        /// </summary>
        /// <param name="data">conversion data. </param>
        /// <returns>always <c>true</c>.</returns>
        protected override bool Convert_Diagram(ToEaDBConversionData data)
        {
            // Diagrams map to the diagram table with the matching diagram type; no other field is
            // set.
            data.Table = EaTable.t_diagram;
            data.Type = AllEaTypes.Diagram;
            return true;
        }

        /// <summary>
        /// Converts the data for Diagram
        /// </summary>
        /// <param name="data">conversion data. </param>
        /// <returns>always <c>true</c>.</returns>
        protected override bool Convert_ea_DiagramFrame(ToEaDBConversionData data)
        {
            data.Table = EaTable.t_diagramframe;
            data.Type = AllEaTypes.DiagramFrame;
            return true;
        }

        /// <summary>
        /// Converts the data for Edge
        /// </summary>
        /// <param name="data">conversion data. </param>
        /// <returns>always <c>true</c>.</returns>
        protected override bool Convert_GraphEdge(ToEaDBConversionData data)
        {
            // Graph edges are written as diagram links, the connection rows of a diagram.
            data.Table = EaTable.t_diagramlinks;
            data.Type = AllEaTypes.DiagramEdge;
            return true;
        }

        /// <summary>
        /// Converts the data for Node
        /// </summary>
        /// <param name="data">conversion data. </param>
        /// <returns>the yield break result if a matching reference exists, otherwise <c>true</c>.</returns>
        protected override bool Convert_GraphNode(ToEaDBConversionData data)
        {
            // Nodes with an outgoing "diagram.node" reference are not written as diagram objects;
            // the conversion stops here through the yield break result, so Table and Type stay
            // unset for them.
            if (data.OutReferences.Any(hrr => hrr.GroupName == "diagram.node"))
            {
                return data.WithYieldBreak();
            }

            // Only nodes that reach this point, with no "diagram.node" reference, become diagram
            // object rows.
            data.Table = EaTable.t_diagramobjects;
            data.Type = AllEaTypes.DiagramObject;
            return true;
        }

        /// <summary>
        /// Converts the data for AcceptEventTimerAction
        /// </summary>
        /// <param name="data">conversion data. </param>
        /// <returns>always <c>true</c>.</returns>
        protected override bool Convert_ea_AcceptEventTimerAction(ToEaDBConversionData data)
        {
            // The shared action conversion runs first so that the timer-specific "when" value is
            // added on top of the base action data.
            this.Convert_Action(data);
            // The "when" value is always written as an empty string; no timer expression is copied
            // from the source element.
            this.xtf(data, "when", string.Empty);
            
            return true;
        }

        /// <summary>
        /// Converts the data for HyperlinkAction
        /// </summary>
        /// <param name="data">conversion data. </param>
        /// <returns>always <c>true</c>.</returns>
        protected override bool Convert_ea_HyperlinkAction(ToEaDBConversionData data)
        {
            // Hyperlink actions get exactly the shared action conversion and nothing else.
            this.Convert_Action(data);
            return true;
        }

        /// <summary>
        /// Converts the data for None
        /// </summary>
        /// <param name="data">conversion data. </param>
        /// <returns>always <c>true</c>.</returns>
        protected override bool Convert_None(ToEaDBConversionData data)
        {
            // Only the element type is set here; the target table is left as it was.
            data.Type = AllEaTypes.Boolean;
            return true;
        }

        private IntermediateReference GetUmlPackageReference(IIntermediateObject elem)
        {
            // Returns only the first outgoing "uml.package" reference of the element, or null when
            // it has none; callers must handle the null case.
            return this.SourceRepository.GetOutReferences(elem.Identifier, "uml.package").FirstOrDefault();
        }

        private class Iddat
        {
            public Identifier orig;
            public Identifier parent;
            public Identifier package;
        }

        /// <summary>
        /// Resolves the package of a given element.
        /// </summary>
        private Iddat ResolvePackage(IntermediateReference rel)
        {
            // Bundles the three identifiers of one reference: orig is the reference target, parent
            // is its source, and package is the parent's first package target.
            Iddat dat = new Iddat();
            dat.orig = rel.Target;
            dat.parent = rel.Source;
            // Looks up the package of the reference's source (the parent), not of the target, and
            // keeps only the first "uml.package" target; when the parent has none, package is left
            // as the default Identifier.
            dat.package = this.SourceRepository.GetOutReferences(rel.Source, "uml.package").Select(id => id.Target).FirstOrDefault();
            return dat;
        }

        /// <summary>
        /// Resolves an object by its identifier.
        /// </summary>
        private IIntermediateObject ResolveObject(Identifier id)
        {
            // Returns whatever the source repository holds for the identifier; the package, parent
            // and owner resolvers below do the same lookup and differ only in name.
            return this.SourceRepository.GetObject(id);
        }

        /// <summary>
        /// Resolves the package by its identifier.
        /// </summary>
        private IIntermediateObject ResolvePackage(Identifier id)
        {
            return this.SourceRepository.GetObject(id);
        }

        /// <summary>
        /// Resolves the parent by its identifier.
        /// </summary>
        private IIntermediateObject ResolveParent(Identifier id)
        {
            return this.SourceRepository.GetObject(id);
        }

        /// <summary>
        /// Resolves the owner by its identifier.
        /// </summary>
        private IIntermediateObject ResolveOwner(Identifier id)
        {
            return this.SourceRepository.GetObject(id);
        }
    }
}
