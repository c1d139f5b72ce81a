using System.Linq;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Facade;
using Xunit;

namespace AlraNex.Tests;

public class FacadeTests
{
   [Fact]
   public void ModelBuiltThroughTheFacadeReadsBackAsATree()
   {
      var repository = IntermediateRepositoryFactory.CreateIntermediateRepository();
      var facade = WeltaTroFacadeFactory.CreateFacade(repository.GetView(repository.EmptyModel));

      var model = facade.CreateNewModelObject<IMyModel>(null);
      model.Name = "M";
      var package = facade.CreateNewModelObject<IMyPackage>(model.Identifier);
      package.Name = "Vehicles";
      var car = facade.CreateNewModelObject<IMyClass>(package.Identifier);
      car.Name = "Car";

      Assert.Same(model.Identifier, Assert.Single(facade.GetRootModelObjects()).Identifier);
      var readBack = Assert.IsAssignableFrom<IMyClass>(facade.GetModelObject(car.Identifier));
      Assert.Equal("Car", readBack.Name);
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

      var found = Assert.Single(MelteBex.DataModels.MyUml.BuiltInQueries.ElementsQueries.GetTaggedValuesByName(car, "Weight", System.StringComparison.Ordinal));
      Assert.Equal("1200", found.Value);
   }
}
