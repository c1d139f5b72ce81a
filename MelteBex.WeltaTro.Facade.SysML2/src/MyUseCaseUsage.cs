using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.MySysML2;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.WeltaTro.Facade.Contract;
#endif
using MelteBex.WeltaTro.Facade.MySysML;

namespace MelteBex.WeltaTro.Facade.SysML2
{
    public class MyUseCaseUsage : MyCaseUsage, IMyUseCaseUsage
    {
        public MyUseCaseUsage(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
        {
        }
		
		public IMyUseCaseDefinition UseCaseDefinition
		{
			get => Definition.OfType<IMyUseCaseDefinition>().FirstOrDefault();
		}
		
		public IEnumerable<IMyUseCaseUsage> IncludedUseCase
		{
			// Same rule as the definition, but applied to nested use cases instead of owned ones.
			get => NestedUseCase.OfType<IMyIncludeUseCaseUsage>().Select(usage => usage.UseCaseIncluded).RemoveNull();
		}
	}
}
