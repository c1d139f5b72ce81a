/*
 * Sets up how enumerations are compared: OwnedLiterals is excluded, and this constructor registers
 * no properties for comparison.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using Microsoft.Extensions.Logging;

internal class EnumerationDiffRule : AbstractDiffRule<IMyEnumeration>
{
  public EnumerationDiffRule(ILoggerFactory loggerFactory)
    : base(loggerFactory)
  {
    IgnoreProperty("OwnedLiterals", "No reason defined");
  }
}
