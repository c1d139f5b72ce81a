/*
 * Finds a port definition's conjugated counterpart among the members it owns.
 */
using MelteBex.DataModels.MySysML2;
using MelteBex.WeltaTro.Contracts;
using static MelteBex.DataModels.MySysML2.OclExtensions;
using MelteBex.WeltaTro.Contracts.Extensions;
using System.Linq;

namespace MelteBex.WeltaTro.Facade.SysML2
{
	public class MyPortDefinition : MyOccurrenceDefinition, IMyPortDefinition
	{
		 public MyPortDefinition(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade) { }
		
		public IMyConjugatedPortDefinition ConjugatedPortDefinition
		{
			get
			{
				// Takes the first owned member that is a conjugated port definition, or null when
				// none is owned.
				return OwnedMember.OfType<IMyConjugatedPortDefinition>().FirstOrDefault();
			}
		}
	}
}
