namespace MelteBex.WeltaTro.Facade.SysML2
{
    using System.Collections.Generic;
    using System.Linq;
    using MelteBex.DataModels.MySysML2;
    using MelteBex.DataModels.WeltaTro.MetaData;
    using MelteBex.WeltaTro.Contracts;
    using MelteBex.WeltaTro.Contracts.Extensions;
    using MelteBex.WeltaTro.Facade.MySysML;

    /// <summary>
    /// An expression that takes zero or more argument values and returns a newly instantiated instance of its instantiatedType feature.
    /// </summary>
    public class MyConstructorExpression : MyInstantiationExpression, IMyConstructorExpression
    { 
        public MyConstructorExpression(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
        {
        }
        
        /// <summary>
        /// Test whether the evaluation of this Expression has no dependencies on the
        /// evaluation context.
        /// </summary>
        public bool ModelLevelEvaluable(IEnumerable<IMyFeature> Visited)
        {
            // Model-level evaluable only when every argument is; with zero arguments All returns
            // true, so a constructor without arguments counts as evaluable.
            return Argument.All(___ => ___.ModelLevelEvaluable(Visited));
        }
    }
}
