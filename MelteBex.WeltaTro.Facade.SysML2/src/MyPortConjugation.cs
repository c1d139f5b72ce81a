/*
 * Specialises a conjugation for ports: the original type is read and written as a port definition,
 * and the owning type is read as the conjugated port definition.
 */
using MelteBex.DataModels.MySysML2;
using MelteBex.WeltaTro.Contracts;
using static MelteBex.DataModels.MySysML2.OclExtensions;
using MelteBex.WeltaTro.Contracts.Extensions;

namespace MelteBex.WeltaTro.Facade.SysML2
{
	public class MyPortConjugation : MyConjugation, IMyPortConjugation
	{
		 public MyPortConjugation(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade) { }
		
		public IMyPortDefinition OriginalPortDefinition
		{
			get
			{
				// Gives null when the original type is not a port definition.
				return OriginalType as IMyPortDefinition;
			}
			set
			{
				OriginalType = value;
			}
		}
		public IMyConjugatedPortDefinition ConjugatedPortDefinition
		{
			get
			{
				// Gives null when the owning type is not a conjugated port definition.
				return OwningType as IMyConjugatedPortDefinition;
			}
		}
	}
}
