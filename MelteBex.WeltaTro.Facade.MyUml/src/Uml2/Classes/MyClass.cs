/*
 * Presents a stored object as a UML class. It adds the Class type tag, the IsActive flag and owned
 * operations to the behavioured classifier it inherits from, and keeps the shared pattern of
 * property-backed flags and type-filtered owned elements.
 */
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using MelteBex.DataModels.MyUml.Uml2.Templates;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes
{
    internal class MyClass : MyBehavioredClassifier, IMyClass, IMyBehavioredClassifier, IMyClassifier, IMyClassifierPure, IMyTemplateableElement, IMyNamedElement, IMyNamedElementExt, IMyUmlElement, IConnectable, IModelObject, IDiagramOwner, IBehaviorOwner, ITriggerOwner, IOperationOwner          // All WeltaTro-interface implementations
    {
        public MyClass(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade) { }

        public override AllUmlTypes UmlType => AllUmlTypes.Class;

        /// <summary>
        /// The flag defaults to false when the "isActive" property is absent, and the setter keeps
        /// the updated object that AddOrUpdateProperty returns.
        /// </summary>
        public bool IsActive
        {
            get { return IntermediateObject.GetPropertyValue("isActive", "valueKind", false); }
            set { IntermediateObject = IntermediateObject.AddOrUpdateProperty("isActive", "valueKind", value.ToInvariantString()); }
        }

        /// <summary>
        /// Operations are found by filtering owned elements by type, in the order OwnedElements
        /// gives them.
        /// </summary>
        public IEnumerable<IMyOperation> OwnedOperations => OwnedElements.OfType<IMyOperation>();
    }
}
