/*
 * Exposes a filter membership's condition as its owned member element viewed as an expression,
 * giving null when that element is not an expression.
 */
namespace MelteBex.WeltaTro.Facade.SysML2
{
    using MelteBex.DataModels.MySysML2;
    using MelteBex.WeltaTro.Contracts;

    public class MyElementFilterMembership : MyOwningMembership, IMyElementFilterMembership
    {
        public MyElementFilterMembership(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
        {
        }

        public IMyExpression Condition
        {
            get
            {
                return this.OwnedMemberElement as IMyExpression;
            }
        }
    }
}
