/*
 * Adds behaviour ownership to the classifier wrapper. Owned behaviours and triggers are type
 * filters over OwnedElements, and the classifier behaviour is held as a separate repository
 * reference. MyClass builds on this type, and this type does not set its own UmlType.
 */
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using MelteBex.DataModels.MyUml.Uml2.Templates;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes
{
    internal class MyBehavioredClassifier : MyClassifier, IMyBehavioredClassifier, IMyClassifier, IMyClassifierPure, IMyTemplateableElement, IMyNamedElement, IMyNamedElementExt, IMyUmlElement, IConnectable, IModelObject, IDiagramOwner, IBehaviorOwner, ITriggerOwner          // All WeltaTro-interface implementations
    {
        public MyBehavioredClassifier(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade) { }

        public IEnumerable<IMyBehavior> OwnedBehaviors => OwnedElements.OfType<IMyBehavior>();
        
        /// <summary>
        /// This is a reference, not an owned element, so it is read and written apart from
        /// OwnedBehaviors, which lists only owned elements.
        /// </summary>
        public IMyBehavior ClassifierBehavior
        {
            get { return GetNullableSingleReference<IMyBehavior>("uml.CommonBehaviors.BehavioredClassifier.classifierBehavior"); }
            set { AddReference("uml.CommonBehaviors.BehavioredClassifier.classifierBehavior", value); }
        }

        /// <summary>
        /// Filters OwnedElements again on each read; the result is not cached.
        /// </summary>
        public IEnumerable<IMyTrigger> OwnedTriggers => OwnedElements.OfType<IMyTrigger>();
    }
}
