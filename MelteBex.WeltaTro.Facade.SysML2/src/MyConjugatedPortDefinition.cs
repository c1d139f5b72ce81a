/*
 * Links a conjugated port definition to its original, taken as the owning namespace when that is a
 * port definition, and names it after that original.
 */
using MelteBex.WeltaTro.Contracts;
using MelteBex.DataModels.MySysML2;

namespace MelteBex.WeltaTro.Facade.SysML2
{
  public class MyConjugatedPortDefinition : MyPortDefinition, IMyConjugatedPortDefinition
  {
    public MyConjugatedPortDefinition(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
    {
    }

    public IMyPortConjugation OwnedPortConjugator => OwnedConjugator as IMyPortConjugation;

    public IMyPortDefinition OriginalPortDefinition => OwningNamespace as IMyPortDefinition;

    /// <summary>
    /// An original named Sensor yields "~Sensor"; a null or empty name yields null.
    /// </summary>
    public string EffectiveName() => !string.IsNullOrEmpty(OriginalPortDefinition?.Name) ? "~" + OriginalPortDefinition?.Name : null;
  }
}
