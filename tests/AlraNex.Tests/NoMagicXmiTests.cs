/*
 * Writes a small XMI file to a temp folder, then reads it through NoMagicXmiReader and
 * ToUmlConverter into a new intermediate repository. The test checks that the single root is a
 * Package named Vehicles and that exactly one object, a Class named Car, refers to it.
 */
using System.IO;
using System.Linq;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Adapter.ReadNoMagicXmi;
using MelteBex.WeltaTro.Converter.MyUmlAndNmXmi;
using MelteBex.WeltaTro.Extensions;
using Xunit;

namespace AlraNex.Tests;

public class NoMagicXmiTests
{
   [Fact]
   public void MagicDrawFileIsReadIntoTheUmlModel()
   {
      var file = Path.Combine(Directory.CreateTempSubdirectory().FullName, "vehicles.mdxml");
      File.WriteAllText(file, """
         <uml:package xmlns:uml="http://www.omg.org/spec/UML/20131001" xmlns:sp="http://www.omg.org/spec/UML/20131001/StandardProfile">
           <sp:packagedElement uml:id="P1" uml:name="Package" name="Vehicles" sp:packagedElement="" sp:OWNEDMEMBER="">
             <sp:packagedElement uml:id="C1" uml:name="Class" name="Car"/></sp:packagedElement></uml:package>
         """);

      // As the MagicDraw model source reads it: the NoMagic reader through the MyUml converter.
      var repository = IntermediateRepositoryFactory.CreateIntermediateRepository();
      // Read returns the value GetView takes to give a readable view of the converted objects.
      var view = repository.GetView(repository.Read(new ToUmlConverter(new NoMagicXmiReader(file), true)));

      var package = view.GetObject(view.GetRootIdentifiers().Single());
      Assert.Equal(AllUmlTypes.Package, package.GetUmlType());
      Assert.Equal("Vehicles", package.PropertyBag.Single(p => p.Name == ModelReaderOriented.Properties.NameProperty).Value);

      // Owned objects are found through in-references: every reference that points at the package
      // has the owned object as its Source.
      var owned = view.GetInReferences(package.Identifier).Select(r => view.GetObject(r.Source)).ToList();
      var car = Assert.Single(owned);
      Assert.Equal(AllUmlTypes.Class, car.GetUmlType());
      Assert.Equal("Car", car.PropertyBag.Single(p => p.Name == ModelReaderOriented.Properties.NameProperty).Value);
   }
}
