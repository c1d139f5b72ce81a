using MelteBex.DataModels.MySysML2;
using MelteBex.WeltaTro.Contracts;
using System.Collections.Generic;

namespace MelteBex.WeltaTro.Facade.SysML2
{
    public class MyNullExpression : MyExpression, IMyNullExpression
    {
        // Constructors
        public MyNullExpression (IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)  {}

        // Methods

        public  IEnumerable<IMySysMLElement> Evaluate (IMySysMLElement Target)
        {
            // A null expression evaluates to no values, so the result is an empty sequence.
            return System.Linq.Enumerable.Empty<IMySysMLElement>();
        }
        public  bool ModelLevelEvaluable (IEnumerable<IMyFeature> Visited)
        {
            // Always evaluable at model level, whatever features were already visited.
            return true;
        }
    }
} // end namespace MelteBex.WeltaTro.Facade.SysML2
