/*
 * Declares a duration observation with two required boolean flags, First and Second, both
 * defaulting to false. It also holds references to a first and a second observed named element.
 */
namespace MelteBex.DataModels.MyUml.Uml2.CommonBehaviors
{
    using MelteBex.DataModels.WeltaTro.MetaData;
    using RA = MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
	
	public partial interface IMyDurationObservation : IMyObservation, IModelObject
    {
        [RA.DefaultValue(false)]
        [RA.Constraint(LowerBound = 1, UpperBound = 1)]
        bool First
        {
            get;
            set;
        }
		
        [RA.DefaultValue(false)]
        [RA.Constraint(LowerBound = 1, UpperBound = 1)]
        bool Second
        {
            get;
            set;
        }
		
        /// <summary>
        /// Required and connected as FirstEvent. This is a named-element reference and shares only
        /// its name with the boolean FirstEvent on duration constraints.
        /// </summary>
        [RA.Implementation(RA.ImplementationType.Connect, "FirstEvent")]
        [RA.Constraint(LowerBound = 1, UpperBound = 1)]
        MelteBex.DataModels.MyUml.Uml2.Classes.IMyNamedElement FirstEvent
        {
            get;
            set;
        }
		
        /// <summary>
        /// Declared optional with lower bound 0, unlike FirstEvent, so code that reads it should
        /// allow for no value.
        /// </summary>
        [RA.Implementation(RA.ImplementationType.Connect, "SecondEvent")]
        [RA.Constraint(LowerBound = 0, UpperBound = 1)]
        MelteBex.DataModels.MyUml.Uml2.Classes.IMyNamedElement SecondEvent
        {
            get;
            set;
        }
    }
}
