/*
 * Exercises the WeltaTro facade on in-memory UML models and on SysML v2 JSON files. The UML tests
 * create a repository, wrap a view of its empty model in a facade, build elements with
 * CreateNewModelObject under a parent identifier, and read them back. OpenSysMLv2 writes JSON to a
 * temporary file and opens it read-only through a ModelSourceFactory that allows only JSON
 * sources. The SysML tests then cast elements to SysML interfaces to evaluate expressions, split
 * qualified names, follow transition memberships and build paths.
 */
using System.IO;
using System.Linq;
using AlraNex.ModelSourceConnector;
using AlraNex.ModelSourceConnector.Contract;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Adapter.ReadEaDB.Configuration;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facade;
using Microsoft.Extensions.Logging.Abstractions;
using Xunit;
using SysML = MelteBex.DataModels.MySysML2;

namespace AlraNex.Tests;

public class FacadeTests
{
   [Fact]
   public void ModelBuiltThroughTheFacadeReadsBackAsATree()
   {
      var repository = IntermediateRepositoryFactory.CreateIntermediateRepository();
      var facade = WeltaTroFacadeFactory.CreateFacade(repository.GetView(repository.EmptyModel));

      // A null parent makes the new object a root; each later object is created under its parent's
      // Identifier.
      var model = facade.CreateNewModelObject<IMyModel>(null);
      model.Name = "M";
      var package = facade.CreateNewModelObject<IMyPackage>(model.Identifier);
      package.Name = "Vehicles";
      var car = facade.CreateNewModelObject<IMyClass>(package.Identifier);
      car.Name = "Car";

      // The single root's Identifier must be the very instance the model holds, not just an equal
      // one.
      Assert.Same(model.Identifier, Assert.Single(facade.GetRootModelObjects()).Identifier);
      var readBack = Assert.IsAssignableFrom<IMyClass>(facade.GetModelObject(car.Identifier));
      Assert.Equal("Car", readBack.Name);
      // The qualified name joins M, Vehicles and Car with dots.
      Assert.Equal("M.Vehicles.Car", readBack.QualifiedName);
      // Ownership reads back both ways: Owner from the class here and OwnedElements from the
      // package below.
      Assert.Equal(package.Identifier, readBack.Owner.Identifier);
      Assert.Contains(package.OwnedElements, e => e.Identifier == car.Identifier);
   }

   [Fact]
   public void TaggedValuesAreFoundByTheirName()
   {
      var repository = IntermediateRepositoryFactory.CreateIntermediateRepository();
      var facade = WeltaTroFacadeFactory.CreateFacade(repository.GetView(repository.EmptyModel));
      var model = facade.CreateNewModelObject<IMyModel>(null);
      var car = facade.CreateNewModelObject<IMyClass>(model.Identifier);
      // Two tagged values are added, so the lookup has to pick one by its name.
      car.AddOrUpdateTaggedValue("Weight", "1200");
      car.AddOrUpdateTaggedValue("Colour", "red");

      // Ordinal comparison matches the name exactly, letter case included.
      var found = Assert.Single(MelteBex.DataModels.MyUml.BuiltInQueries.ElementsQueries.GetTaggedValuesByName(car, "Weight", System.StringComparison.Ordinal));
      Assert.Equal("1200", found.Value);
   }

   [Fact]
   public void AdditiveCopyKeepsTheElementsTheTargetHolds()
   {
      // As the Packager imports reference data: the root is excepted, the target keeps what it has.
      var repository = IntermediateRepositoryFactory.CreateIntermediateRepository();
      // Fixed identifiers let the same elements exist in both facades, so the copy can match them
      // up.
      Identifier modelId = Identifier.Create("{AAAAAAAA-0000-0000-0000-000000000001}"), carId = Identifier.Create("{AAAAAAAA-0000-0000-0000-000000000002}"), busId = Identifier.Create("{AAAAAAAA-0000-0000-0000-000000000003}");
      // The source holds the model, Car and Bus.
      var import = WeltaTroFacadeFactory.CreateFacade(repository.GetView(repository.EmptyModel));
      import.CreateNewModelObject<IMyModel>(null, modelId);
      import.CreateNewModelObject<IMyClass>(modelId, carId).Name = "Car (package)";
      import.CreateNewModelObject<IMyClass>(modelId, busId).Name = "Bus";
      // The target holds the model and Car under another name, but no Bus.
      var model = WeltaTroFacadeFactory.CreateFacade(repository.GetView(repository.EmptyModel));
      model.CreateNewModelObject<IMyModel>(null, modelId);
      model.CreateNewModelObject<IMyClass>(modelId, carId).Name = "Car (mine)";

      import.ModelView.CopyToAdditive(model.ModelView, [modelId], [modelId], null, true);

      // After the copy, Car in the target keeps its own name, and Bus, which the target lacked,
      // has been added.
      Assert.Equal("Car (mine)", ((IMyClass)model.GetModelObject(carId)).Name);
      Assert.Equal("Bus", ((IMyClass)model.GetModelObject(busId)).Name);
   }

   /// <summary>
   /// Each call writes to a new temporary folder, so opened files never collide.
   /// </summary>
   private static IWeltaTroFacade OpenSysMLv2(string json)
   {
      var file = Path.Combine(Directory.CreateTempSubdirectory().FullName, "model.json");
      File.WriteAllText(file, json);
      var resolver = new AllowedModelSourceResolver();
      resolver.Init(ModelSources.Json, ModelSources.None);
      // The validator for the file yields a facade factory. It gets null, ReadOptions.Default and
      // a new repository to read into, and opens the source read-only.
      return new ModelSourceFactory(resolver, NullLoggerFactory.Instance).GetModelSourceValidator(file)
         .GetUmlFacadeFactory(null, ReadOptions.Default, IntermediateRepositoryFactory.CreateIntermediateRepository(), ConnectionMode.ReadOnly).WeltaTroFacade;
   }

   [Fact]
   public void MetadataAccessExpressionEvaluatesToTheMetadataOfTheElementItNames()
   {
      // Vehicle.metadata: the expression names Vehicle through a plain membership; Vehicle owns one metadata feature.
      var facade = OpenSysMLv2("""
         [ {"IDtoType":"Package","elementId":"p1","declaredName":"Root"},
           {"IDtoType":"OwningMembership","elementId":"m1","owningRelatedElement":{"@id":"p1"},"source":[{"@id":"p1"}],"target":[{"@id":"pd1"}]},
           {"IDtoType":"PartDefinition","elementId":"pd1","declaredName":"Vehicle","owningRelationship":{"@id":"m1"}},
           {"IDtoType":"OwningMembership","elementId":"m2","owningRelatedElement":{"@id":"pd1"},"source":[{"@id":"pd1"}],"target":[{"@id":"mf1"}]},
           {"IDtoType":"MetadataFeature","elementId":"mf1","declaredName":"approval","owningRelationship":{"@id":"m2"}},
           {"IDtoType":"OwningMembership","elementId":"m3","owningRelatedElement":{"@id":"p1"},"source":[{"@id":"p1"}],"target":[{"@id":"e1"}]},
           {"IDtoType":"MetadataAccessExpression","elementId":"e1","owningRelationship":{"@id":"m3"}},
           {"IDtoType":"Membership","elementId":"m4","owningRelatedElement":{"@id":"e1"},"source":[{"@id":"e1"}],"target":[{"@id":"pd1"}]} ]
         """);

      // Evaluate gets null here. The expression reaches Vehicle through the plain Membership m4,
      // not through ownership.
      var result = ((SysML.IMyMetadataAccessExpression)facade.GetModelObject((Identifier)"e1")).Evaluate(null);

      // The result holds mf1, the metadata feature Vehicle owns through m2; the null-conditional
      // tolerates null entries.
      Assert.Contains(result, element => element?.Identifier == (Identifier)"mf1");
   }

   [Fact]
   public void NullExpressionEvaluatesToNoValues()
   {
      // A lone NullExpression with no relationships evaluates to an empty sequence.
      var facade = OpenSysMLv2("""[ {"IDtoType":"NullExpression","elementId":"n1"} ]""");

      Assert.Empty(((SysML.IMyNullExpression)facade.GetModelObject((Identifier)"n1")).Evaluate(null));
   }

   [Fact]
   public void QualifiedNameWithAQuotedSegmentSplitsOnlyAtItsSeparators()
   {
      var root = (SysML.IMyNamespace)OpenSysMLv2("""[ {"IDtoType":"Package","elementId":"p1","declaredName":"Root"} ]""").GetModelObject((Identifier)"p1");

      // '::' counts as a separator only outside single quotes. QualificationOf keeps the quoted
      // segments as written and drops the last one. UnqualifiedNameOf returns the last segment
      // without its quotes and turns a doubled quote into one.
      Assert.Equal("Vehicle::'front axle'", root.QualificationOf("Vehicle::'front axle'::'wheel: left'"));
      Assert.Equal("wheel: left", root.UnqualifiedNameOf("Vehicle::'front axle'::'wheel: left'"));
      Assert.Equal("driver's seat", root.UnqualifiedNameOf("Vehicle::'driver''s seat'"));
   }

   [Fact]
   public void TransitionEffectActionsAreTheActionsOfItsEffectMemberships()
   {
      var facade = OpenSysMLv2("""
         [ {"IDtoType":"TransitionUsage","elementId":"t1","declaredName":"go"},
           {"IDtoType":"TransitionFeatureMembership","elementId":"tm1","owningRelatedElement":{"@id":"t1"},"source":[{"@id":"t1"}],"target":[{"@id":"a1"}]},
           {"IDtoType":"ActionUsage","elementId":"a1","declaredName":"openDoor","owningRelationship":{"@id":"tm1"}} ]
         """);
      ((SysML.IMyTransitionFeatureMembership)facade.GetModelObject((Identifier)"tm1")).Kind = SysML.TransitionFeatureKind.Effect;

      // tm1's Kind was set to Effect above, and EffectAction then yields its single action a1.
      var effect = Assert.Single(((SysML.IMyTransitionUsage)facade.GetModelObject((Identifier)"t1")).EffectAction);

      Assert.Equal((Identifier)"a1", effect.Identifier);
   }

   [Fact]
   public void PathOfAnUnnamedFeatureRunsThroughItsOwningMembership()
   {
      var facade = OpenSysMLv2("""
         [ {"IDtoType":"Package","elementId":"p1","declaredName":"Root","qualifiedName":"Root"},
           {"IDtoType":"OwningMembership","elementId":"m1","owningRelatedElement":{"@id":"p1"},"source":[{"@id":"p1"}],"target":[{"@id":"pd1"}]},
           {"IDtoType":"PartDefinition","elementId":"pd1","declaredName":"Vehicle","owningRelationship":{"@id":"m1"}},
           {"IDtoType":"FeatureMembership","elementId":"m2","owningRelatedElement":{"@id":"pd1"},"source":[{"@id":"pd1"}],"target":[{"@id":"pu1"}]},
           {"IDtoType":"PartUsage","elementId":"pu1","owningRelationship":{"@id":"m2"}} ]
         """);

      // pu1 has no name.
      var path = ((SysML.IMySysMLElement)facade.GetModelObject((Identifier)"pu1")).Path();

      // The path starts with Vehicle's qualified name, then continues with '/0' in place of the
      // missing name; StartsWith allows anything after it.
      Assert.StartsWith("Root::Vehicle/0", path);
   }
}
