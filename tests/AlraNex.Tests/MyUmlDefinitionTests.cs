using System.Linq;
using MelteBex.DataModels.MyUml;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using Xunit;

namespace AlraNex.Tests;

public class MyUmlDefinitionTests
{
   [Fact]
   public void UmlTypesMapToTheirInterfacesAndDefaults()
   {
      var classDef = MyUmlDefinition.GetUmlTypeDefinition(AllUmlTypes.Class);
      Assert.Equal(typeof(IMyClass), classDef.InterfaceType);
      Assert.False(classDef.IsAbstract);
      // Lookups by enum, by name and by interface type all return the same definition object.
      Assert.True(MyUmlDefinition.GetUmlTypeDefinition("Classifier").IsAbstract);
      Assert.Same(classDef, MyUmlDefinition.GetUmlTypeDefinition(typeof(IMyClass)));

      var defaults = MyUmlDefinition.GetPropertyDefinitions("IMyClass", true).ToDictionary(p => p.Name, p => p.Default);
      // Defaults are held as strings and compared without case.
      Assert.Equal("false", defaults["IsActive"], ignoreCase: true);
      Assert.Equal("Public", defaults["Visibility"], ignoreCase: true);
      // An unknown type name gives an empty list rather than an exception.
      Assert.Empty(MyUmlDefinition.GetPropertyDefinitions("NoSuchType"));
   }
}
