/*
 * Holds two relationship facades: conjugated port typing reaches the original port definition
 * through its owning type, and conjugation maps a single target and source to the original and
 * conjugated types.
 */
using MelteBex.WeltaTro.Contracts;
using MelteBex.DataModels.MySysML2;

namespace MelteBex.WeltaTro.Facade.SysML2
{
  public class MyConjugatedPortTyping : MyFeatureTyping, IMyConjugatedPortTyping
  {
    public MyConjugatedPortTyping(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
    {
    }

    public IMyConjugatedPortDefinition ConjugatedPortDefinition
    {
      get => OwningType as IMyConjugatedPortDefinition;
      set => OwningRelatedElement = value;
    }

    public IMyPortDefinition PortDefinition => ConjugatedPortDefinition?.OriginalPortDefinition;
  }

  public class MyConjugation : MyRelationship, IMyConjugation
  {
    public MyConjugation(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
    {
    }

    public IMyType OriginalType
    {
      // SingleOrDefault gives null when no target is a type and throws when more than one is.
      get => Target.OfType<IMyType>().SingleOrDefault();
      set => Target = new[] { value };
    }

    public IMyType ConjugatedType
    {
      get => Source.OfType<IMyType>().SingleOrDefault();
      set => Source = new[] { value };
    }

    public IMyType OwningType
    {
      get
      {
        // Reports an owning type only when the conjugated type is also the owning related element;
        // otherwise null.
        if (ConjugatedType != OwningRelatedElement) return null;

        return ConjugatedType;
      }
    }
  }
}
