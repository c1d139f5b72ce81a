using System.IO;
using System.Linq;
using MelteBex.DataModels.MySysML2;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Adapter.SysML2;
using MelteBex.WeltaTro.Converter.SysML2;
using MelteBex.WeltaTro.Facade;
using Xunit;

namespace AlraNex.Tests;

public class SysMLv2Tests
{
   [Fact]
   public void SysMLv2JsonModelLoadsIntoTheFacade()
   {
      var file = Path.Combine(Directory.CreateTempSubdirectory().FullName, "model.json");
      File.WriteAllText(file, """
         [ {"IDtoType":"Package","elementId":"p1","declaredName":"Root","name":"Root"},
           {"IDtoType":"OwningMembership","elementId":"m1","owningRelatedElement":{"@id":"p1"},"membershipOwningNamespace":{"@id":"p1"},"visibility":"public"},
           {"IDtoType":"PartDefinition","elementId":"pd1","declaredName":"Vehicle","owningRelationship":{"@id":"m1"}} ]
         """);

      // As the SysML v2 model source loads a *.json file.
      var repository = IntermediateRepositoryFactory.CreateIntermediateRepository();
      var view = repository.GetView(repository.Read(new ToSysMLConverter(new SysMLv2JsonReader(file))), null);
      var facade = WeltaTroFacadeFactory.CreateFacade(view, false);

      var part = Assert.IsAssignableFrom<IMySysMLElement>(facade.GetModelObject((Identifier)"pd1"));
      Assert.Equal("Vehicle", part.DeclaredName);
      Assert.Equal("Root", part.Owner.DeclaredName);
      Assert.Equal((Identifier)"p1", Assert.Single(facade.GetRootModelObjects()).Identifier);
   }
}
