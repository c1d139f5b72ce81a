/*
 * Reads a multiplicity range's bounds from its owned expressions and turns them into integers.
 * LowerBound and UpperBound pick expressions from OwnedMember, Bound lists them, and ValueOf
 * evaluates one against the owning type. HasBounds compares both values with expected numbers.
 */
using MelteBex.DataModels.MySysML2;

namespace MelteBex.WeltaTro.Facade.SysML2;

public class MyMultiplicityRange : MyMultiplicity, MelteBex.DataModels.MySysML2.IMyMultiplicityRange, MelteBex.DataModels.MySysML2.IMyMultiplicity, MelteBex.DataModels.MySysML2.IMyFeature, MelteBex.DataModels.MySysML2.IMyType, MelteBex.DataModels.MySysML2.IMyNamespace, MelteBex.DataModels.MySysML2.IMySysMLElement, MelteBex.DataModels.WeltaTro.MetaData.IModelObject
{
  public MyMultiplicityRange(MelteBex.WeltaTro.Contracts.IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
  {
  }
  public System.Nullable<int> ValueOf(MelteBex.DataModels.MySysML2.IMyExpression? Bound)
  {
    if (!(Bound != null && (Bound.IsModelLevelEvaluable)))
    {
      return null;
    }
    var expectation = Bound.Evaluate(OwningType);
    // Exactly one result is required; At(1) is a one-based index and reads that single element.
    if (expectation.Size() != 1)
    {
      return null;
    }
    var boundValue = expectation.At(1);
    if (boundValue.OclIsKindOf<MelteBex.DataModels.MySysML2.IMyLiteralInfinity>())
    {
      // An infinity literal maps to int.MaxValue, so a range of 0..* has an upper value of
      // int.MaxValue.
      return int.MaxValue;
    }
    if (!boundValue.OclIsKindOf<MelteBex.DataModels.MySysML2.IMyLiteralInteger>())
    {
      return null;
    }
    var val = boundValue.OclAsType<MelteBex.DataModels.MySysML2.IMyLiteralInteger>().Value;
    // Negative integers are rejected, so a bound of -1 yields null.
    if (val < 0)
    {
      return null;
    }
    return val;
  }
  public MelteBex.DataModels.MySysML2.IMyExpression? LowerBound
  {
    get
    {
      return System.Linq.Enumerable.FirstOrDefault(System.Linq.Enumerable.OfType<MelteBex.DataModels.MySysML2.IMyExpression>(OwnedMember));
    }
  }
  public MelteBex.DataModels.MySysML2.IMyExpression? UpperBound
  {
    get
    {
      // Takes the second expression when there are two or more, or the only one when there is one;
      // later expressions are ignored.
      return System.Linq.Enumerable.LastOrDefault(System.Linq.Enumerable.Take(System.Linq.Enumerable.OfType<MelteBex.DataModels.MySysML2.IMyExpression>(OwnedMember), 2));
    }
  }
  public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.IMyExpression> Bound
  {
    get
    {
      if ((UpperBound != null))
      {
        if ((LowerBound != null))
        {
          return new System.Collections.Generic.List<MelteBex.DataModels.MySysML2.IMyExpression>() { LowerBound, UpperBound };
        }
        return new System.Collections.Generic.List<MelteBex.DataModels.MySysML2.IMyExpression>() { UpperBound };
      }
      return new System.Collections.Generic.List<MelteBex.DataModels.MySysML2.IMyExpression>();
    }
  }
  public bool HasBounds(int Lower, int Upper)
  {
    // A null from ValueOf never equals an int, so an unevaluable bound makes the check false; for
    // 0..*, HasBounds(0, int.MaxValue) is true.
    return ((ValueOf(LowerBound) == Lower) && (ValueOf(UpperBound) ==Upper));
  }
}
