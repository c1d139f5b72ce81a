/*
 * Gives a metadata usage, built on the item-usage base class, the same annotation and metadata
 * behavior as a metadata feature. Annotation merges the owning annotation, placed first when
 * present, with owned annotations that target other elements. AnnotatedElement turns that list
 * into target elements or, with no annotations, the owning namespace. EvaluateFeature finds the
 * feature that redefines a given base feature and evaluates its first feature value against this
 * usage, returning null when there is no match or no value. SyntaxElement depends on IsSyntactic,
 * which checks specialization of a syntactic library element.
 */
using System.Linq;
using MelteBex.DataModels.MySysML2;
using MelteBex.WeltaTro.Facade.MySysML;

namespace MelteBex.WeltaTro.Facade.SysML2;

public class MyMetadataUsage : MyItemUsage, MelteBex.DataModels.MySysML2.IMyMetadataUsage, MelteBex.DataModels.MySysML2.IMyItemUsage, MelteBex.DataModels.MySysML2.IMyOccurrenceUsage, MelteBex.DataModels.MySysML2.IMyUsage, MelteBex.DataModels.MySysML2.IMyFeature, MelteBex.DataModels.MySysML2.IMyType, MelteBex.DataModels.MySysML2.IMyNamespace, MelteBex.DataModels.MySysML2.IMySysMLElement, MelteBex.DataModels.WeltaTro.MetaData.IModelObject, MelteBex.DataModels.MySysML2.IMyMetadataFeature, MelteBex.DataModels.MySysML2.IMyAnnotatingElement
{
  /// <summary>
  /// Value returned by MetadataDefinition.
  /// </summary>
  private readonly MelteBex.DataModels.MySysML2.IMyMetaclass? metadataDefinition;

  public MyMetadataUsage(MelteBex.WeltaTro.Contracts.IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
  {
  }

  public MelteBex.DataModels.MySysML2.IMyMetaclass? MetadataDefinition
  {
    get
    {
      return metadataDefinition;
    }
  }

  public MelteBex.DataModels.MySysML2.IMyMetaclass? Metaclass
  {
    get
    {
      // SelectByKind keeps the types that are metaclasses; the first one is returned, or null when
      // there is none.
      var metaclasses = Type.SelectByKind<MelteBex.DataModels.MySysML2.IMyMetaclass>();
      if (MelteBex.DataModels.MySysML2.OclExtensions.IsEmpty(metaclasses))
      {
        return null;
      }
      return System.Linq.Enumerable.First(metaclasses);
    }
  }

  public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.IMySysMLElement> AnnotatedElement
  {
    get
    {
      if ((Annotation.NotEmpty()))
      {
        // Each annotation contributes its annotated element, and null entries are removed.
        return Annotation.Select(annotation => annotation.AnnotatedElement).RemoveNull();
      }
      // Without annotations, the single target is the owning namespace, wrapped in a one-element
      // array.
      return new MelteBex.DataModels.MySysML2.IMyNamespace[] { OwningNamespace };
    }
  }
  /// <summary>
  /// Computes: OwnedRelationship->selectByKind(Annotation)->select(annotation | annotation.annotatedElement <> self)
  /// </summary>
  public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.IMyAnnotation> OwnedAnnotatingRelationship
  {
    get
    {
      return System.Linq.Enumerable.Where(OwnedRelationship.SelectByKind<MelteBex.DataModels.MySysML2.IMyAnnotation>(),
        annotation =>annotation.AnnotatedElement != this);
    }
  }
  /// <summary>
  /// Computes: if ((self.owningRelationship.oclIsKindOf(Annotation))) then self.owningRelationship.oclAsType(Annotation)
  /// </summary>
  public MelteBex.DataModels.MySysML2.IMyAnnotation? OwningAnnotatingRelationship
  {
    get
    {
      return OwningRelationship as MelteBex.DataModels.MySysML2.IMyAnnotation;
    }
  }
  /// <summary>
  /// Computes: if ((OwningAnnotatingRelationship.isEmpty())) then self.OwnedAnnotatingRelationship else self
  /// .OwnedAnnotatingRelationship->including(self.OwningAnnotatingRelationship) endif
  /// </summary>
  public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.IMyAnnotation> Annotation
  {
    get
    {
      if ((OwningAnnotatingRelationship ==null))
      {
        return OwnedAnnotatingRelationship;
      }
      else
      {
        return System.Linq.Enumerable.Prepend(OwnedAnnotatingRelationship, OwningAnnotatingRelationship);
      }
    }
  }
  public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.IMySysMLElement>? EvaluateFeature(MelteBex.DataModels.MySysML2.IMyFeature BaseFeature)
  {
    
    // Null redefined features are dropped before checking whether BaseFeature is among them; if no
    // feature matches, null is returned.
    if (MelteBex.DataModels.MySysML2.OclExtensions.IsEmpty(Feature.Where(feature =>
        System.Linq.Enumerable.Select(feature.OwnedRedefinition,redefinition => redefinition.RedefinedFeature).RemoveNull().Includes(BaseFeature))))
    {
      return null;
    }
    // Takes the first feature whose owned redefinitions include BaseFeature.
    var this_RedefiningFeature = System.Linq.Enumerable.FirstOrDefault(
      System.Linq.Enumerable.Where(
        Feature, 
        feature => System.Linq.Enumerable.Select(feature.OwnedRedefinition, redefinition => redefinition.RedefinedFeature)
          .Includes(
            BaseFeature)));
    // Feature values are collected from the owned members of each feature that the redefining
    // feature redefines, with each redefined feature cast to a namespace.
    var this_FeatureValues = MelteBex.DataModels.MySysML2.OclExtensions.SelectAsKind<MelteBex.DataModels.MySysML2.IMyFeatureValue>(
      System.Linq.Enumerable.Select(this_RedefiningFeature.OwnedRedefinition,
        redefinition => ((MelteBex.DataModels.MySysML2.IMyNamespace)redefinition.RedefinedFeature).OwnedMember));
    if (MelteBex.DataModels.MySysML2.OclExtensions.IsEmpty(this_FeatureValues))
    {
      return null;
    }
    else
    {
      // The first feature value's expression is evaluated with this usage as the target, and its
      // result is returned as is.
      return System.Linq.Enumerable.First(this_FeatureValues).Value.Evaluate(this);
    }
  }
  public bool IsSemantic()
  {
    // True when this usage specializes the library's semantic metadata feature, named by the text
    // of the enum value.
    return SpecializesFromLibrary(SemanticLibraryElement.MetaDataFeature.ToString());
  }
  /// <summary>
  /// This MyMetadataUsage instance is syntactic, if the Kind Metaclass is a subclass
  /// of Element in KerML.
  /// </summary>
  public bool IsSyntactic()
  {
    return SpecializesFromLibrary(SyntacticLibraryElement.MetadataFeature.ToString());
  }
  /// <summary>
  /// Returns the syntactic element of this MyMetadataUsage, if \c IsSyntactic() evalutes to True, otherwise NULL.
  /// 
  /// The library support in the method \c IsSyntactic() ensures that only the base features can be used to
  /// 
  /// be applied within the model. With other words, no specialization of these base features can be used.
  /// 
  /// </summary>
  public MelteBex.DataModels.MySysML2.IMySysMLElement? SyntaxElement()
  {
    if ((!IsSyntactic()))
    {
      return null;
    }
    
    return this;
  }
}
