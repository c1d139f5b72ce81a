using System.Linq;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Facade;
using Xunit;

namespace AlraNex.Tests;

/// <summary>
/// Each test builds its own model from the repository's empty model, so no state carries between
/// tests.
/// </summary>
public class FacadeTests
{
   [Fact]
   public void ModelBuiltThroughTheFacadeReadsBackAsATree()
   {
      var repository = IntermediateRepositoryFactory.CreateIntermediateRepository();
      var facade = WeltaTroFacadeFactory.CreateFacade(repository.GetView(repository.EmptyModel));

      // A null owner makes the model a root, and it must end up as the only root.
      var model = facade.CreateNewModelObject<IMyModel>(null);
      model.Name = "M";
      var package = facade.CreateNewModelObject<IMyPackage>(model.Identifier);
      package.Name = "Vehicles";
      var car = facade.CreateNewModelObject<IMyClass>(package.Identifier);
      car.Name = "Car";

      Assert.Same(model.Identifier, Assert.Single(facade.GetRootModelObjects()).Identifier);
      var readBack = Assert.IsAssignableFrom<IMyClass>(facade.GetModelObject(car.Identifier));
      Assert.Equal("Car", readBack.Name);
      // The qualified name joins the owners' names from the root down with dots: "M", "Vehicles"
      // and "Car" give "M.Vehicles.Car".
      Assert.Equal("M.Vehicles.Car", readBack.QualifiedName);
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
      car.AddOrUpdateTaggedValue("Weight", "1200");
      car.AddOrUpdateTaggedValue("Colour", "red");

      // Ordinal comparison matches "Weight" only, so "Colour" is not returned; Single fails on
      // none or on two.
      var found = Assert.Single(MelteBex.DataModels.MyUml.BuiltInQueries.ElementsQueries.GetTaggedValuesByName(car, "Weight", System.StringComparison.Ordinal));
      Assert.Equal("1200", found.Value);
   }

   [Fact]
   public void AdditiveCopyKeepsTheElementsTheTargetHolds()
   {
      // As the Packager imports reference data: the root is excepted, the target keeps what it has.
      var repository = IntermediateRepositoryFactory.CreateIntermediateRepository();
      // Fixed identifiers let the same elements be created in both views and matched across them
      // by the copy.
      Identifier modelId = Identifier.Create("{AAAAAAAA-0000-0000-0000-000000000001}"), carId = Identifier.Create("{AAAAAAAA-0000-0000-0000-000000000002}"), busId = Identifier.Create("{AAAAAAAA-0000-0000-0000-000000000003}");
      var import = WeltaTroFacadeFactory.CreateFacade(repository.GetView(repository.EmptyModel));
      import.CreateNewModelObject<IMyModel>(null, modelId);
      import.CreateNewModelObject<IMyClass>(modelId, carId).Name = "Car (package)";
      import.CreateNewModelObject<IMyClass>(modelId, busId).Name = "Bus";
      // The target holds its own Car under the same identifier with another name, so the test can
      // tell whether the copy overwrites it.
      var model = WeltaTroFacadeFactory.CreateFacade(repository.GetView(repository.EmptyModel));
      model.CreateNewModelObject<IMyModel>(null, modelId);
      model.CreateNewModelObject<IMyClass>(modelId, carId).Name = "Car (mine)";

      import.ModelView.CopyToAdditive(model.ModelView, [modelId], [modelId], null, true);

      // The element the target already had keeps its name.
      Assert.Equal("Car (mine)", ((IMyClass)model.GetModelObject(carId)).Name);
      // The element only the source had is added.
      Assert.Equal("Bus", ((IMyClass)model.GetModelObject(busId)).Name);
   }
}
