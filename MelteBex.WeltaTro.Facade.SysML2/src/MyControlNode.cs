/*
 * Adapts an intermediate object as an action usage and adds a check of whether a multiplicity
 * carries given lower and upper bounds, either on the multiplicity itself or on one of its
 * supertypes.
 */
namespace MelteBex.WeltaTro.Facade.SysML2
{
    using MelteBex.DataModels.MySysML2;
    using MelteBex.WeltaTro.Contracts;
    using MelteBex.WeltaTro.Contracts.Extensions;
    using MelteBex.WeltaTro.Facade.MySysML;

    public class MyControlNode : MyActionUsage, IMyControlNode
    {
        public MyControlNode(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
        {
        }

        public bool MultiplicityHasBounds(IMyMultiplicity Mult, int Lower, int Upper)
        {
            if (Mult is null)
            {
                return false;
            }

            // A range answers directly; any other multiplicity is treated as a type, and the
            // answer is true if any of its supertypes is a range reporting those bounds.
            return !(Mult is IMyMultiplicityRange)
                ? ((IMyType)Mult).AllSupertypes().Exists(supertype => supertype is IMyMultiplicityRange
                    && (supertype as IMyMultiplicityRange).HasBounds(Lower, Upper))
                : (Mult as IMyMultiplicityRange).HasBounds(Lower, Upper);
        }
    }
}
