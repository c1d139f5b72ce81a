using System.Diagnostics.CodeAnalysis;
    using System;
    using MelteBex.DataModels.MySysML2;
#if OTHER_VERSION // namespaces exist nowhere
    using MelteBex.Model;
    using MelteBex.Model.Association1;
#endif
    using MelteBex.WeltaTro.Contracts;
    using MelteBex.WeltaTro.Contracts.Extensions;
    using MelteBex.DataModels.WeltaTro.MetaData;
namespace MelteBex.WeltaTro.Facade.SysML2
{
    using MelteBex.DataModels.MySysML2;

    public class MyBooleanExpression
        : MyExpression
        , IMyBooleanExpression
    {
        public MyBooleanExpression(IIntermediateObject intermediateObject, IWeltaTroFacade facade)
            : base(intermediateObject, facade)
        {
        }
        
        public IMyPredicate Predicate
        {
            get
            {
                    // Null, not an exception, when Type is not an IMyPredicate.
                    return this.Type as IMyPredicate;
            }
        }
    }
}
