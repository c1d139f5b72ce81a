using System.Collections.Generic;
using System.Linq;
using AlraNex.Backend.DataContracts.Interfaces;
using AlraNex.DiffAndMerge.DataContracts.Model;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using IModelObject = MelteBex.DataModels.WeltaTro.MetaData.IModelObject;
using MelteBex.DataModels.MyUml.Uml2.Templates;
#if OTHER_VERSION // AlraNex.DiffAndMerge.DataContracts.Literals exists nowhere
using Literals = AlraNex.DiffAndMerge.DataContracts.Literals;
#endif

namespace AlraNex.Backend.Implementation.Manager.ViewDataRule;

/// <summary>
/// Shows the owned parameters of a template signature alongside the signature.
/// </summary>
public class TemplateSignatureViewRule : IViewDataRule
{
    public IEnumerable<MergeEntry> AlsoInclude(
        MergeGraph preMergeGraph, MergeEntry entry, IDictionary<string, MergeEntry> mergeEntriesList)
    {
        // Parameters from A, B and Base are concatenated without deduplication.
        var templateable = new List<IMyTemplateParameter>();

        if (entry.Elements[Branch.A] is IMyTemplateSignature ts1)
        {
            templateable.AddRange(ts1.OwnedParameters);
        }

        if (entry.Elements[Branch.B] is IMyTemplateSignature ts2)
        {
            templateable.AddRange(ts2.OwnedParameters);
        }

        if (entry.Elements[Branch.Base] is IMyTemplateSignature ts3)
        {
            templateable.AddRange(ts3.OwnedParameters);
        }

        // Parameters without a merge entry keyed by their Guid are skipped.
        return templateable.OfType<IModelObject>()
            .Where(t => mergeEntriesList.ContainsKey(t.Guid))
            .Select(tb => mergeEntriesList[tb.Guid]);
    }

    public bool Exclude(MergeEntry entry) => false;
}
