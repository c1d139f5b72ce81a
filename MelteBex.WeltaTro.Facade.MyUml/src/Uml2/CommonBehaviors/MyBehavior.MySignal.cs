using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using MelteBex.DataModels.MyUml.Uml2.Templates;
using MelteBex.DataModels.WeltaTro.MetaData;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.WeltaTro.Common.Exceptions;
#endif
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.CommonBehaviors
{
    /// <summary>
    /// Signal adds no members of its own; only its type tag differs from the base classifier.
    /// </summary>
    internal class MySignal : MyClassifier, IMySignal
    {
        public MySignal(IIntermediateObject intermediateObject, 
            IWeltaTroFacade facade) :
            base(intermediateObject, facade)
        {
        }
        
        public override AllUmlTypes UmlType { get { return AllUmlTypes.Signal; } }
    }
}
