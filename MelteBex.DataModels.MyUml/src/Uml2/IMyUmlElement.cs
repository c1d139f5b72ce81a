using System;
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using MelteBex.DataModels.MyUml.ProfilesApplication;
using MelteBex.DataModels.MyUml.Uml2.Profiles;
using MelteBex.DataModels.WeltaTro.MetaData;
namespace MelteBex.DataModels.MyUml.Uml2
{
   /// <summary>
   /// Describes a Umlchild element without any ramifications to MetaModels
   /// </summary>
   [Class(isAbstract:true)]
   [Mapping("Element")]
   public interface IMyUmlElement : ICommonalities.IConnectable, IModelObject
   {
      /// <summary>
      /// The type of this element, represented as a value from the Type enumeration
      /// </summary>
      [DefinitionIgnore()]
      [Constraint(LowerBound=1,UpperBound=1,IsDerived=true,IsReadOnly=true)]
      AllUmlTypes UmlType{get;}
      /// <summary>
      /// Contains the Uml root type without a possible remapping to something like UnknownX, as implemented for WPF-binding reasons
      /// </summary>
      [DefinitionIgnore()]
      [Constraint(LowerBound=1,UpperBound=1,IsDerived=true,IsReadOnly=true)]
      AllUmlTypes UmlTypeNoRemapping{get;}
      /// <summary>
      /// Gets or sets the owner
      /// </summary>
      [Constraint(LowerBound=0,UpperBound=1,IsDerived=true)]
      [Implementation(ImplementationType.Automatic,"Owner")]
      IMyUmlElement Owner{get; set;}
      /// <summary>
      /// Gets the owned elements
      /// </summary>
      [Constraint(LowerBound=0,UpperBound=UInt32.MaxValue,IsReadOnly=true,IsDerived=true)]
      IEnumerable<IMyUmlElement> OwnedElements{get; }
      /// <summary>
      /// Gets the stereotype string including guillemets (so "<<" and ">>")
      /// </summary>
      [DefinitionIgnore()]
      string StereotypeString { get; }
      /// <summary>
      /// Represents the primary stereotype of an element
      /// </summary>
      [Constraint(LowerBound=0,UpperBound=1,IsDerived=true)]
      [Implementation(ImplementationType.Automatic,"PrimaryStereotype")]
      IMyStereotype Stereotype{get; set; }
      /// <summary>
      /// Represents all stereotypes that are applied to this element
      /// </summary>
      [Constraint(LowerBound=0,UpperBound=UInt32.MaxValue,IsDerived=true,IsReadOnly=true)]
      [Implementation(ImplementationType.Automatic,"Stereotype")]
      IEnumerable<IMyStereotype> Stereotypes{get; }
      /// <summary>
      /// Removes the specified stereotype from this element
      /// </summary>
      void RemoveStereotype(IMyStereotype stereotype);
      /// <summary>
      /// Adds the specified stereotype to this element
      /// </summary>
      void AddStereotype(string fullQualifiedStereotypeName);
      /// <summary>
      /// Determines if this element has a stereotype applied which has the specified name
      /// </summary>
      bool HasStereotype(string stereotypeName, StringComparison comparisonFlag = StringComparison.Ordinal);
      /// <summary>
      /// Determines if this element has a stereotype applied which has the specified name
      /// </summary>
      bool HasStereotype(string stereotypeName, string profileName, StringComparison comparisonFlag = StringComparison.Ordinal);
      /// <summary>
      /// Returns all stereotypes which have the specified name
      /// </summary>
      IEnumerable<IMyStereotype> GetStereotypeByName(string stereotypeName, StringComparison comparisonFlag = StringComparison.Ordinal);
      /// <summary>
      /// Returns all stereotypes which have the specified name
      /// </summary>
      IEnumerable<IMyStereotype> GetStereotypeByName(string stereotypeName, string profileName, StringComparison comparisonFlag = StringComparison.Ordinal);
      /// <summary>
      /// Gets the tagged values owned by this instance ignoring thestereotypes applied on generalized types
      /// </summary>
      [DefinitionIgnore()]
      [Constraint(LowerBound=0,UpperBound=UInt32.MaxValue,IsDerived=true,IsReadOnly=true)]
      IEnumerable<ITaggedValue> OwnedTaggedValues { get; }
      /// <summary>
      /// Returns tagged values whose Stereotype has the specified name
      /// </summary>
      IEnumerable<ITaggedValue> GetTaggedValuesByStereotype(string profileAndStereotypeName);
      /// <summary>
      /// Gets the tagged values grouped by stereotypes, ignoring the stereotypes applied on generalized types
      /// </summary>
      [DefinitionIgnore()]
      [Constraint(LowerBound=0,UpperBound=UInt32.MaxValue,IsDerived=true,IsReadOnly=true)]
      IEnumerable<IGrouping<IMyStereotype,ITaggedValue>> GroupedTaggedValues { get;}
      /// <summary>
      /// Returns all tagged values (including values defined for generalized stereotypes) of this element which have the specified name
      /// </summary>
      IEnumerable<ITaggedValue> GetTaggedValueByName(string valueName);
      /// <summary>
      /// Returns all tagged values (including values defined for generalized stereotypes) of this element which have the specified name and is defined by the specifiedstereotype
      /// </summary>
      IEnumerable<ITaggedValue> GetTaggedValueByName(string valueName, string profileAndStereotypeName);
      /// <summary>
      /// Returns a value indicating whether the value is present and contains a value
      /// </summary>
      TaggedValueAvailabilityTypes HasTaggedValue(string valueName);
      /// <summary>
      /// Returns a value indicating whether the value is present and contains a value
      /// </summary>
      TaggedValueAvailabilityTypes HasTaggedValue(string valueName, string profileAndStereotypeName);
      /// <summary>
      /// Adds a value for a specified tag
      /// </summary>
      void AddTaggedValues(string fullTaggedValueName, IEnumerable<string> values);
      /// <summary>
      /// Adds or updates a value for a specified tag
      /// </summary>
      void AddOrUpdateTaggedValue(string fullTaggedValueName, string value = null);
      /// <summary>
      /// Removes all values for a specified tag
      /// </summary>
      void RemoveTaggedValue(string fullTaggedValueName);
   }
}
