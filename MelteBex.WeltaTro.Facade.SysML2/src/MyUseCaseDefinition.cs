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
    public class MyUseCaseDefinition : MyCaseDefinition, IMyUseCaseDefinition
    {
        public MyUseCaseDefinition(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
        {
        }
		
		public IEnumerable<IMyUseCaseUsage> IncludedUseCase
		{
			// Only include-use-case usages count, and those whose included use case does not
			// resolve are dropped.
			get => OwnedUseCase.OfType<IMyIncludeUseCaseUsage>().Select(usage => usage.UseCaseIncluded).RemoveNull();
		}
	}
}
