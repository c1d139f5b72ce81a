/*
 * Stores the individual flag of an occurrence definition as an invariant-culture string property
 * named isIndividual on the intermediate object.
 */
using MelteBex.DataModels.MySysML2;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;

namespace MelteBex.WeltaTro.Facade.SysML2
{
    public class MyOccurrenceDefinition : MyDefinition, IMyOccurrenceDefinition
    {
        // Constructors
        public MyOccurrenceDefinition (IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)  {}

        // Methods

        // Derived properties

        public bool IsIndividual
        {
            get => IntermediateObject.GetPropertyValue("isIndividual", true.ToInvariantString(), false);
            // AddOrUpdateProperty returns an intermediate object that is assigned back, so the
            // setter keeps that result rather than relying on an in-place change.
            set => IntermediateObject = IntermediateObject.AddOrUpdateProperty("isIndividual", true.ToInvariantString(), value.ToInvariantString());
        }
    }
} // end namespace MelteBex.WeltaTro.Facade.SysML2
