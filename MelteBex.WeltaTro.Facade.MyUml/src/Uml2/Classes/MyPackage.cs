/*
 * Represents a UML package, with name data inherited from MyNamedElement, plus a URI, the diagrams
 * among its owned elements and an optional composite diagram. The composite diagram is a
 * reference. HasCompositeDiagram is a separate stored flag, which the CompositeDiagram setter
 * keeps in step with the reference.
 */
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using IMyUmlElement = MelteBex.DataModels.MyUml.Uml2.IMyUmlElement;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes
{
    internal class MyPackage : MyNamedElement, IMyPackage
    {
        #region Properties

        #region CompositeDiagram

        public IMyDiagram CompositeDiagram
        {
            get => GetNullableSingleReference<IMyDiagram>(nameof(CompositeDiagram));
            set
            {
                // The reference is written first and the flag second, so assigning null both
                // stores null and clears HasCompositeDiagram. Setting HasCompositeDiagram on its
                // own leaves the reference as it was.
                AddReference(nameof(CompositeDiagram), value);
                HasCompositeDiagram = value != null;
            }
        }

        #endregion

        #region HasCompositeDiagram

        public bool HasCompositeDiagram
        {
            get => IntermediateObject.GetPropertyValue(nameof(HasCompositeDiagram), false);
            set => IntermediateObject = IntermediateObject.AddOrUpdateProperty(nameof(HasCompositeDiagram), value.ToInvariantString());
        }

        #endregion

        #region URI

        public string URI
        {
            get => IntermediateObject.GetPropertyValue(nameof(URI), "");
            set => IntermediateObject = IntermediateObject.AddOrUpdateProperty(nameof(URI), value.ToInvariantString());
        }

        #endregion

        #region OwnedDiagrams

        /// <summary>
        /// Computed from OwnedElements on each access; nothing is cached here.
        /// </summary>
        public IEnumerable<IMyDiagram> OwnedDiagrams => OwnedElements.OfType<IMyDiagram>();

        #endregion

        #endregion

        public MyPackage(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade) { }

        public override AllUmlTypes UmlType => AllUmlTypes.Package;
    }
}
