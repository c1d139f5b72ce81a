using System.Collections.Generic;
using System.Linq;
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
    internal class MyTimeExpression : MyValueSpecification, IMyTimeExpression
    {
        /// <summary>
        /// Delegates to the owned expression; an expression with no owned value specification
        /// yields null rather than an empty string.
        /// </summary>
        public override string ValueString
        {
            get {
                var e = Expression;
                if (e == null)
                    return null;
                return e.ValueString;
            }
        }

        public MyTimeExpression(IIntermediateObject intermediateObject, 
            IWeltaTroFacade facade) :
            base(intermediateObject, facade)
        {
        }
        
        public override AllUmlTypes UmlType { get { return AllUmlTypes.TimeExpression; } }

        public IMyValueSpecification Expression
        {
			// Any owned value specification counts, so the first one found among the owned
			// elements is the expression.
			get { return OwnedElementsUnordered.OfType<IMyValueSpecification>().FirstOrDefault(); }
			set
			{
                // Null is accepted here: it removes the current expression and leaves none.
                var existing = (IModelObject)Expression;
                var existingId = existing == null ? null : existing.Identifier;
                // A different new value causes the previous expression to be deleted, not just
                // detached.
                if (existingId != null && ((IModelObject)value)?.Identifier != existingId)
	                    OwningFacade.DeleteModelObjects(new[] {existingId});
                if (value != null)
                {
					value.Owner = this;
                }
			}
		}
        public IEnumerable<IMyObservation> Observations
        {
            get
            {
                // Observations are outgoing references, not owned elements, so they survive
                // replacement of the expression.
                return GetOutReferences<IMyObservation>("Observations");
            }
        }
    }
}
