using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using MelteBex.DataModels.MyUml.Uml2.Templates;
using MelteBex.DataModels.WeltaTro.MetaData;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.WeltaTro.Common.Exceptions;
#endif
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.CommonBehaviors
{
    internal class MyTimeInterval : MyInterval, IMyTimeInterval
    {
        /// <summary>
        /// Narrows the base bound to a time expression; a bound of another kind reads as null here
        /// even though the base holds it.
        /// </summary>
        public new IMyTimeExpression Min
        {
            get
            {
                return base.Min as IMyTimeExpression;
            }
            set
            {
                // Storage lives in the base interval; this class keeps no copy.
                base.Min = value;
            }
        }
        public new IMyTimeExpression Max
        {
            get
            {
                // The same cast rule as Min applies: non-time bounds read as null.
                return base.Max as IMyTimeExpression;
            }
            set
            {
                base.Max = value;
            }
        }

        public MyTimeInterval(IIntermediateObject intermediateObject, 
            IWeltaTroFacade facade) :
            base(intermediateObject, facade)
        {
        }
        
        public override AllUmlTypes UmlType { get { return AllUmlTypes.TimeInterval; } }
    }
}
