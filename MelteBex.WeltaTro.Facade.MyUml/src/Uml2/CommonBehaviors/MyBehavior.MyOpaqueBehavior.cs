using System.Collections.Generic;
using System.Linq;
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
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes;
using Microsoft.Extensions.Logging;
namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.CommonBehaviors
{
    /// <summary>
    /// Read-only view of an opaque behaviour; both lists come straight from stored properties and
    /// there are no setters here.
    /// </summary>
    internal class MyOpaqueBehavior : MyBehavior, IMyOpaqueBehavior
    {
        public MyOpaqueBehavior(IIntermediateObject intermediateObject, 
            IWeltaTroFacade facade) :
            base(intermediateObject, facade)
        {
        }
        
        public override AllUmlTypes UmlType { get { return AllUmlTypes.OpaqueBehavior; } }

        public IEnumerable<string> Bodies
        {
            get
            {
                // An element with no stored bodies yields an empty sequence, never null, so
                // callers can enumerate without a check.
                return IntermediateObject.GetPropertyValue("Bodies", "Bodies", Enumerable.Empty<string>());
            }
        }
        public IEnumerable<string> Languages
        {
            get
            {
                // Languages and Bodies are separate lists; nothing here pairs them or checks that
                // their lengths match.
                return IntermediateObject.GetPropertyValue("Languages", "Languages", Enumerable.Empty<string>());
            }
        }
    }
}
