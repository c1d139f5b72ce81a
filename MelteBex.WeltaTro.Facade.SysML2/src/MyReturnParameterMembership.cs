/*
 * Marks a parameter membership as the return parameter, whose direction is always out.
 */
using MelteBex.DataModels.MySysML2;
using MelteBex.WeltaTro.Contracts;

namespace MelteBex.WeltaTro.Facade.SysML2
{
    public class MyReturnParameterMembership : MyParameterMembership, IMyReturnParameterMembership
    {
        public MyReturnParameterMembership(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade) { }
        
        /// <summary>
        /// Because this hides rather than overrides, a call through a MyParameterMembership
        /// reference runs the base method instead.
        /// </summary>
        public new FeatureDirectionKind ParameterDirection() => FeatureDirectionKind.Out;
    }
}
