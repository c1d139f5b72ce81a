/*
 * Checks that three errors added under one identifier are all returned by the ModelErrors indexer
 * for that identifier.
 */
using System;
using System.Linq;
using MelteBex.DataModels.WeltaTro.MetaData;
using Xunit;

namespace MelteBex.WeltaTro.Contracts.ErrorHandling
{
	public class ModelErrorsTests
	{
		[Fact]
		public void AddErrors_ModelErrorsShouldContainAddedErrors()
		{
			Identifier identifier1 = new Identifier(Guid.NewGuid());
			var modelErrors = new ModelErrors();

			modelErrors.Add(identifier1, ModelErrorReference1.Error0);
			modelErrors.Add(identifier1, ModelErrorGroup2.Error0);
			modelErrors.Add(identifier1, ModelErrorGroup2.Error1);

			// ToArray runs the lazy indexer query once, so the assertions test the state left by
			// the three Add calls.
			var modelError1 = modelErrors[identifier1].ToArray();

			Assert.Contains(ModelErrorReference1.Error0, modelError1);
			Assert.Contains(ModelErrorGroup2.Error0, modelError1);
			Assert.Contains(ModelErrorGroup2.Error1, modelError1);
		}
	}
}
