/*
 * Opens model files through ModelSourceFactory and checks the facades it gives back. Factory
 * allows only JSON sources. Tests write a SysML v2 JSON file by hand or through
 * SysmlStreamReadWrite, or export a UML model to a raw file and read it back with a resolver that
 * allows RawUmM. Each facade comes from the validator's GetUmlFacadeFactory with a fresh
 * repository in read-only mode. The last test checks which model source a connection string gets,
 * or why it is refused.
 */
using System.IO;
using System.Linq;
using AlraNex.ModelSourceConnector;
using AlraNex.ModelSourceConnector.Contract;
using MelteBex.DataModels.MySysML2;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Adapter.ReadEaDB.Configuration;
using MelteBex.WeltaTro.Contracts;
using Microsoft.Extensions.Logging.Abstractions;
using Xunit;

namespace AlraNex.Tests;

public class ModelSourceTests
{
   /// <summary>
   /// Each call builds a new resolver and factory, so the tests share no state.
   /// </summary>
   private static ModelSourceFactory Factory()
   {
      var resolver = new AllowedModelSourceResolver();
      resolver.Init(ModelSources.Json, ModelSources.None);
      return new ModelSourceFactory(resolver, NullLoggerFactory.Instance);
   }

   [Fact]
   public void SysMLv2JsonModelOpensThroughItsModelSource()
   {
      var file = Path.Combine(Directory.CreateTempSubdirectory().FullName, "model.json");
      // m1 carries membershipOwningNamespace instead of source and target, yet pd1 is still placed
      // under Root through its owningRelationship. pu2 sits under pu1 through m3.
      File.WriteAllText(file, """
         [ {"IDtoType":"Package","elementId":"p1","declaredName":"Root","name":"Root"},
           {"IDtoType":"OwningMembership","elementId":"m1","owningRelatedElement":{"@id":"p1"},"membershipOwningNamespace":{"@id":"p1"},"visibility":"public"},
           {"IDtoType":"PartDefinition","elementId":"pd1","declaredName":"Vehicle","owningRelationship":{"@id":"m1"}},
           {"IDtoType":"FeatureMembership","elementId":"m2","owningRelatedElement":{"@id":"pd1"},"source":[{"@id":"pd1"}],"target":[{"@id":"pu1"}]},
           {"IDtoType":"PartUsage","elementId":"pu1","declaredName":"engine","owningRelationship":{"@id":"m2"}},
           {"IDtoType":"FeatureMembership","elementId":"m3","owningRelatedElement":{"@id":"pu1"},"source":[{"@id":"pu1"}],"target":[{"@id":"pu2"}]},
           {"IDtoType":"PartUsage","elementId":"pu2","declaredName":"piston","owningRelationship":{"@id":"m3"}} ]
         """);

      var source = Factory().GetModelSourceValidator(file);
      // Validation must succeed before the facade is requested.
      Assert.Equal(ModelSourceValidationResult.Success, source.ModelSourceInfo.ModelSourceValidationResult);
      var facade = source.GetUmlFacadeFactory(null, ReadOptions.Default, IntermediateRepositoryFactory.CreateIntermediateRepository(), ConnectionMode.ReadOnly).WeltaTroFacade;

      var part = Assert.IsAssignableFrom<IMySysMLElement>(facade.GetModelObject((Identifier)"pd1"));
      Assert.Equal("Vehicle", part.DeclaredName);
      Assert.Equal("Root", part.Owner.DeclaredName);
      // Only p1 is a root.
      Assert.Equal((Identifier)"p1", Assert.Single(facade.GetRootModelObjects()).Identifier);
      // The OwningUsage of piston is engine, reached through the FeatureMembership m3.
      Assert.Equal((Identifier)"pu1", Assert.IsAssignableFrom<IMyUsage>(facade.GetModelObject((Identifier)"pu2")).OwningUsage.Identifier);
   }

   [Fact]
   public void SysMLv2JsonFileWrittenByTheStreamWriterOpensAgain()
   {
      var file = Path.Combine(Directory.CreateTempSubdirectory().FullName, "model.json");
      using (var stream = File.Create(file))
      {
         // The async write is awaited synchronously, and the using block closes the stream before
         // the file is read. The output is wrapped in a payload and indented and must still open.
         MelteBex.WeltaTro.Adapter.SysML2.SysmlStreamReadWrite.WriteElementsAsync(stream, [new MelteBex.DataModels.MySysML2.DTO.DtoPartDefinition { ElementId = "pd1", DeclaredName = "Vehicle" }],
            new MelteBex.WeltaTro.Adapter.SysML2.SysmlStreamReadWrite.WriteOptions { WrapWithPayload = true, Indented = true }).GetAwaiter().GetResult();
      }

      var facade = Factory().GetModelSourceValidator(file).GetUmlFacadeFactory(null, ReadOptions.Default, IntermediateRepositoryFactory.CreateIntermediateRepository(), ConnectionMode.ReadOnly).WeltaTroFacade;

      Assert.Equal("Vehicle", Assert.IsAssignableFrom<IMySysMLElement>(facade.GetModelObject((Identifier)"pd1")).DeclaredName);
   }

   [Fact]
   public void RawModelFileWrittenFromAModelOpensAgain()
   {
      var repository = IntermediateRepositoryFactory.CreateIntermediateRepository();
      var facade = MelteBex.WeltaTro.Facade.WeltaTroFacadeFactory.CreateFacade(repository.GetView(repository.EmptyModel));
      var model = facade.CreateNewModelObject<MelteBex.DataModels.MyUml.Uml2.Classes.IMyModel>(null);
      model.Name = "M";
      facade.CreateNewModelObject<MelteBex.DataModels.MyUml.Uml2.Classes.IMyClass>(model.Identifier).Name = "Car";

      var file = Path.Combine(Directory.CreateTempSubdirectory().FullName, "model.rawumm");
      using (var writer = new StreamWriter(file))
      {
         // Export writes the repository's current revision of the facade's view through the
         // StreamWriter, which is flushed and closed when the block ends.
         new MelteBex.WeltaTro.Raw.ReadRawWriter().Export(repository, facade.ModelView.CurrentRevision, writer);
      }

      var resolver = new AllowedModelSourceResolver();
      // RawUmM must be allowed for the raw file to resolve, so the JSON-only Factory is not used
      // here.
      resolver.Init(ModelSources.RawUmM, ModelSources.None);
      var source = new ModelSourceFactory(resolver, NullLoggerFactory.Instance).GetModelSourceValidator(file);
      var read = source.GetUmlFacadeFactory(null, ReadOptions.Default, IntermediateRepositoryFactory.CreateIntermediateRepository(), ConnectionMode.ReadOnly).WeltaTroFacade;
      // The single root reads back as an IMyModel with Car among its owned classes.
      var root = Assert.IsAssignableFrom<MelteBex.DataModels.MyUml.Uml2.Classes.IMyModel>(Assert.Single(read.GetRootModelObjects()));
      Assert.Equal("M", root.Name);
      Assert.Equal("Car", Assert.Single(root.OwnedElements.OfType<MelteBex.DataModels.MyUml.Uml2.Classes.IMyClass>()).Name);
   }

   [Fact]
   public void ConnectionStringsPickTheirModelSourceOrAreRefused()
   {
      var factory = Factory();
      var folder = Directory.CreateTempSubdirectory().FullName;
      // An empty file with the .eapx extension is refused as no longer supported.
      File.WriteAllText(Path.Combine(folder, "old.eapx"), "");

      Assert.Equal(ModelSourceValidationResult.EapxNoLongerSupported, factory.GetModelSourceInfo(Path.Combine(folder, "old.eapx")).ModelSourceValidationResult);
      // A missing .qeax gives FileDoesNotExist, while text that is no model path gives
      // UnknownModelType.
      Assert.Equal(ModelSourceValidationResult.FileDoesNotExist, factory.GetModelSourceInfo(Path.Combine(folder, "missing.qeax")).ModelSourceValidationResult);
      Assert.Equal(ModelSourceValidationResult.UnknownModelType, factory.GetModelSourceInfo("no model at all").ModelSourceValidationResult);
      // IsQea accepts a .qeax path even though no such file exists.
      Assert.True(ModelSourceFactory.IsQea(Path.Combine(folder, "m.qeax")));
      // An empty connection string still yields a facade, but one with no root objects.
      Assert.Empty(factory.GetModelSourceValidator("").GetUmlFacadeFactory(null, ReadOptions.Default, IntermediateRepositoryFactory.CreateIntermediateRepository(), ConnectionMode.ReadOnly).WeltaTroFacade.GetRootModelObjects());
   }
}
