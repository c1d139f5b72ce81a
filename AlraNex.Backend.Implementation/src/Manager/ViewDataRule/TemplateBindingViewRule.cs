/*
 * View rule for a template binding entry: it collects the parameter substitutions from both
 * compared branches and from the merge result, and returns the merge entries that belong to those
 * substitutions so they are shown alongside the binding.
 */
using System.Collections.Generic;
using System.Linq;
using AlraNex.Backend.DataContracts.Interfaces;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.DataContracts.Model.Branches;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using MelteBex.DataModels.MyUml.Uml2.Templates;
using MelteBex.DataModels.WeltaTro.MetaData;

namespace AlraNex.Backend.Implementation.Manager.ViewDataRule
{
    public class TemplateBindingViewRule : IViewDataRule
    {
        public IEnumerable<MergeEntry> AlsoInclude(MergeGraph preMergeGraph, MergeEntry entry, IDictionary<string, MergeEntry> mergeEntriesList)
        {
            var substitutions = new List<IMyTemplateParameterSubstitution>();
            // The "as" casts give null for elements that are not template bindings, and those
            // branches add nothing.
            var template1 = entry.Elements[Branch.Branch1] as ITemplateBindingConnection;
            var template2 = entry.Elements[Branch.Branch2] as ITemplateBindingConnection;
            var merged = entry.Elements[Branch.Result] as ITemplateBindingConnection;

            if (template1 != null)
            {
                substitutions.AddRange(template1.ParameterSubstitutions);
            }
            if (template2 != null)
            {
                substitutions.AddRange(template2.ParameterSubstitutions);
            }
            if (merged != null)
            {
                substitutions.AddRange(merged.ParameterSubstitutions);
            }

            // Only substitutions that are model objects with an identifier present in the
            // dictionary are kept. Duplicates are not removed, so an entry found in all three
            // branches is returned three times. The query is deferred and reads the dictionary
            // only when it is enumerated.
            return substitutions.OfType<IModelObject>()
                .Where(a => mergeEntriesList.ContainsKey(a.Identifier.Id))
                .Select(a => mergeEntriesList[a.Identifier.Id]);
        }
    }
}
