using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using MelteBex.DataModels.MyUml.Uml2.Templates;
using MelteBex.DataModels.WeltaTro.MetaData;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.WeltaTro.Common.Exceptions;
#endif
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using Microsoft.Extensions.Logging;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes
{
    internal class MyAbstraction : MyDependency, IMyAbstraction
    {
        public MyAbstraction(IIntermediateObject intermediateObject, 
            IWeltaTroFacade facade) :
            base(intermediateObject, facade)
        {
        }
        
        public override AllUmlTypes UmlType { get { return AllUmlTypes.Abstraction; } }

        /// <summary>
        /// Mapping is optional, so a missing reference reads as null.
        /// </summary>
        public IMyExpression Mapping
        {
            get
            {
                return GetNullableSingleReference<IMyExpression>("Mapping");
            }
            set
            {
                // The expression is referenced rather than owned, so setting a new one does not
                // delete the old one.
                AddReference("Mapping", value);
            }
        }
    }
}
