/*
 * Checks the UML type definitions that MyUmlDefinition hands out and the order in which
 * StructuredUmlTypeVisitor calls its hooks for a type. The first test looks one definition up by
 * enum value, by name and by interface type and expects the same object each time. The second test
 * passes one list through every hook, so the list ends up holding the visit order.
 */
using System.Collections.Generic;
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
      Assert.True(MyUmlDefinition.GetUmlTypeDefinition("Classifier").IsAbstract);
      Assert.Same(classDef, MyUmlDefinition.GetUmlTypeDefinition(typeof(IMyClass)));

      // Keyed by property name, so a duplicate name would make ToDictionary throw. The defaults
      // are strings and are compared without regard to case.
      var defaults = MyUmlDefinition.GetPropertyDefinitions("IMyClass", true).ToDictionary(p => p.Name, p => p.Default);
      Assert.Equal("false", defaults["IsActive"], ignoreCase: true);
      Assert.Equal("Public", defaults["Visibility"], ignoreCase: true);
      // An unknown type name gives an empty sequence, not an exception.
      Assert.Empty(MyUmlDefinition.GetPropertyDefinitions("NoSuchType"));
   }

   /// <summary>
   /// Each override appends its own hook name and returns true. The test below expects the base
   /// hooks to come before StringExpression.
   /// </summary>
   private class StepRecorder : StructuredUmlTypeVisitor<List<string>>
   {
      protected override bool Visit_NamedElement(List<string> steps) { steps.Add("NamedElement"); return true; }
      protected override bool Visit_ValueSpecification(List<string> steps) { steps.Add("ValueSpecification"); return true; }
      protected override bool Visit_StringExpression(List<string> steps) { steps.Add("StringExpression"); return true; }
   }

   [Fact]
   public void StringExpressionIsVisitedAsANamedValueSpecification()
   {
      var steps = new List<string>();

      Assert.True(new StepRecorder().VisitUmlType(AllUmlTypes.StringExpression, steps));
      Assert.Equal(["NamedElement", "ValueSpecification", "StringExpression"], steps);
   }
}
