/*
 * Provides a diff rule for sequence nodes that compares no properties: Diff hands back the
 * incoming entry unchanged.
 */
using System.Collections.Generic;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using Microsoft.Extensions.Logging;
using MelteBex.DataModels.MyUml.Uml2.Activity;

/// <summary>
/// Class the diff rule for Activities::MySequenceNode.
/// </summary>
/// <seealso cref="AbstractDiffRule{IMySequenceNode}" />
internal sealed class SequenceNodeDiffRule : AbstractDiffRule<IMySequenceNode>
{
    public SequenceNodeDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
    }

    public override DiffEntryItem Diff(DiffEntryItem entry, IMySequenceNode leftElement, IMySequenceNode rightElement, ICollection<InformationEntry> infos)
    {
        // Neither element nor the info list is read here, so a null element causes no error in
        // this method.
        return entry;
    }
}
