/*
 * Resolves the use case that an include-use-case usage includes through its owned reference
 * subsetting, and picks the occurrence it stands for as an event. IncludedUseCase follows the
 * referenced feature to its use case definition, giving null at any missing step or when that
 * feature is not a use case usage. UseCaseIncluded and PerformedAction are always null here.
 */
using MelteBex.DataModels.MySysML2;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Facade;

namespace MelteBex.WeltaTro.Facade.SysML2;


public class MyIncludeUseCaseUsage : MyUseCaseUsage, IMyIncludeUseCaseUsage
{
	///	<inheritdoc/>
	public MyIncludeUseCaseUsage(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
	{
	}

	///	<inheritdoc/>
	public IMyUseCaseDefinition IncludedUseCase => ((this.OwnedReferenceSubsetting?.ReferencedFeature) as IMyUseCaseUsage)?.UseCaseDefinition;


	///	<inheritdoc/>
	public IMyUseCaseUsage UseCaseIncluded => null;


	///	<inheritdoc/>
	public IMyActionUsage PerformedAction => null;


	///	<inheritdoc/>
	public IMyOccurrenceUsage EventOccurrence
	{
		get
		{
			// With no referenced target, the usage itself is the event occurrence; a target that
			// is an occurrence usage is returned cast, and any other target gives null.
			if (this.ReferencedFeatureTarget() == null)
			{
				return this;
			}
			if (this.ReferencedFeatureTarget().OclIsKindOf<IMyOccurrenceUsage>())
			{
				return this.ReferencedFeatureTarget().OclAsType<IMyOccurrenceUsage>();
			}
			return null;
		}
	}
}
