/*
 * Makes connectable elements skip their ends during property comparison and leaves them to the
 * structure walk.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.CompositeStructure;
using Microsoft.Extensions.Logging;

sealed class ConnectableElementDiffRule : AbstractDiffRule<IMyConnectableElement>
{
   
    /// <summary>
    /// The string "Ends" below is not checked by the compiler, unlike the nameof entries elsewhere.
    /// </summary>
    public ConnectableElementDiffRule(ILoggerFactory loggerFactory)
        :base(loggerFactory)
    {
        // handled by loop over structure
        IgnoreProperty("Ends", "Handled by structure");
    }
}
