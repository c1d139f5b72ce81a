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
/// Shows the parameter substitutions of a template binding alongside the binding.
/// </summary>
public class TemplateBindingViewRule : IViewDataRule
{
    public IEnumerable<MergeEntry> AlsoInclude(
        MergeGraph preMergeGraph, MergeEntry entry, IDictionary<string, MergeEntry> mergeEntriesList)
    {
        // Substitutions from A, B and Base are concatenated without deduplication.
        var templateable = new List<IMyTemplateParameterSubstitution>();

        if (entry.Elements[Branch.A] is ITemplateBindingConnection tb1)
        {
            templateable.AddRange(tb1.ParameterSubstitutions);
        }

        if (entry.Elements[Branch.B] is ITemplateBindingConnection tb2)
        {
            templateable.AddRange(tb2.ParameterSubstitutions);
        }

        if (entry.Elements[Branch.Base] is ITemplateBindingConnection tb3)
        {
            templateable.AddRange(tb3.ParameterSubstitutions);
        }
        
        // Substitutions without a merge entry keyed by their Guid are skipped.
        return templateable.OfType<IModelObject>()
            .Where(t => mergeEntriesList.ContainsKey(t.Guid))
            .Select(tb => mergeEntriesList[tb.Guid]);
    }

    public bool Exclude(MergeEntry entry) => false;
}
