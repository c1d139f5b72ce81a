/*
 * Derives a metadata feature's annotations and metadata views from its relationships and types.
 * Annotation combines the owning annotation, when present, with the filtered owned ones, and
 * AnnotatedElement reads its targets from that list. EvaluateFeature finds the feature that
 * redefines a given base feature and evaluates its first feature value. SyntaxElement builds on
 * IsSyntactic.
 */
using System.Linq;
using MelteBex.DataModels.MySysML2;
using MelteBex.WeltaTro.Facade.MySysML;

namespace MelteBex.WeltaTro.Facade.SysML2;

public class MyMetadataFeature : MyFeature, MelteBex.DataModels.MySysML2.IMyMetadataFeature, MelteBex.DataModels.MySysML2.IMyAnnotatingElement, MelteBex.DataModels.MySysML2.IMySysMLElement, MelteBex.DataModels.WeltaTro.MetaData.IModelObject, MelteBex.DataModels.MySysML2.IMyFeature, MelteBex.DataModels.MySysML2.IMyType, MelteBex.DataModels.MySysML2.IMyNamespace
{
  public MyMetadataFeature(MelteBex.WeltaTro.Contracts.IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
  {
  }

  public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.IMyAnnotation> Annotation
  {
    get
    {
      if ((OwningAnnotatingRelationship != null))
      {
        // Prepend puts the owning annotation ahead of the owned ones, so a caller taking the first
        // annotation gets the owning one.
        return System.Linq.Enumerable.Prepend(OwnedAnnotatingRelationship, OwningAnnotatingRelationship);
      }
      return OwnedAnnotatingRelationship;
    }
  }

  public MelteBex.DataModels.MySysML2.IMyMetaclass? Metaclass
  {
    get
    {
      // Returns the first type that is a metaclass, or null when Type holds none.
      return System.Linq.Enumerable.FirstOrDefault(System.Linq.Enumerable.OfType<MelteBex.DataModels.MySysML2.IMyMetaclass>(Type));
    }
  }

  public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.IMySysMLElement>? EvaluateFeature(MelteBex.DataModels.MySysML2.IMyFeature BaseFeature)
  {
    
    // Returns null when no feature has an owned redefinition whose redefined feature is
    // BaseFeature; the same filter runs again below to pick the match.
    if (MelteBex.DataModels.MySysML2.OclExtensions.IsEmpty(System.Linq.Enumerable.Where(Feature, feature => System.Linq.Enumerable.Select(feature.OwnedRedefinition, redefinition => redefinition.RedefinedFeature).Includes(BaseFeature))))
    {
      return null;
    }
    var RedefiningFeature = System.Linq.Enumerable.FirstOrDefault(System.Linq.Enumerable.Where(Feature, feature => System.Linq.Enumerable.Select(feature.OwnedRedefinition, redefinition => redefinition.RedefinedFeature).Includes(BaseFeature)));
    // Feature values are gathered from the members of the features that the redefining feature
    // redefines, each cast to a namespace.
    var FeatureValues = MelteBex.DataModels.MySysML2.OclExtensions.SelectAsKind<MelteBex.DataModels.MySysML2.IMyFeatureValue>(
      System.Linq.Enumerable.Select(
        RedefiningFeature.OwnedRedefinition, redefinition => ((MelteBex.DataModels.MySysML2.IMyNamespace)redefinition.RedefinedFeature).OwnedMember));
    if (MelteBex.DataModels.MySysML2.OclExtensions.IsEmpty(FeatureValues))
    {
      return null;
    }
    // Only the first feature value is evaluated, with this metadata feature passed as the
    // evaluation target.
    return System.Linq.Enumerable.First(FeatureValues).Value.Evaluate(this);
  }
  
  public MelteBex.DataModels.MySysML2.IMySysMLElement? SyntaxElement()
  {
    if (!IsSyntactic())
    {
      return null;
    }
    return this;
  }
  
  public bool IsSemantic()
  {
    return SpecializesFromLibrary(SemanticLibraryElement.MetaDataFeature.ToString());
  }
  
  public bool IsSyntactic()
  {
    return SpecializesFromLibrary(SyntacticLibraryElement.MetadataFeature.ToString());
  }
  
  public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.IMySysMLElement> AnnotatedElement
  {
    get
    {
      if ((Annotation.NotEmpty()))
      {
        // Annotations with no annotated element drop out through RemoveNull.
        return Annotation.Select(annotation => annotation.AnnotatedElement).RemoveNull();
      }
      return new MelteBex.DataModels.MySysML2.IMyNamespace[] { OwningNamespace };
    }
  }
  
  public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.IMyAnnotation> OwnedAnnotatingRelationship
  {
    get
    {
      // Owned annotations that point back at this object are left out, so only annotations of
      // other elements count.
      return System.Linq.Enumerable.Where(OwnedRelationship.SelectByKind<MelteBex.DataModels.MySysML2.IMyAnnotation>(),
        annotation =>annotation.AnnotatedElement != this);
    }
  }
  
  public MelteBex.DataModels.MySysML2.IMyAnnotation? OwningAnnotatingRelationship
  {
    get
    {
      return OwningRelationship as MelteBex.DataModels.MySysML2.IMyAnnotation;
    }
  }
  
}
