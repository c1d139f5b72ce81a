/*
 * Supplies, for an entry whose element owns parameters in any branch, the entries of those
 * parameters, so they appear in the view together with their owner; no entry is excluded.
 */
using AlraNex.Backend.DataContracts.Interfaces;
using AlraNex.DiffAndMerge.DataContracts.Model;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using System.Collections.Generic;
using System.Linq;

namespace AlraNex.Backend.Implementation.Manager.ViewDataRule
{
    /// <summary>
    /// When user comparing with another branch and if the parameter is present then just include it to the list
    /// </summary>
    public class ParametersViewRule : IViewDataRule
    {
        /// <summary>
        /// An iterator: nothing is read until the result is enumerated, and branches are walked
        /// Base, Theirs, Mine with no deduplication, so a parameter present in all three yields its
        /// entry three times.
        /// </summary>
        public IEnumerable<MergeEntry> AlsoInclude(MergeGraph preMergeGraph, MergeEntry entry, IDictionary<string, MergeEntry> mergeEntriesList)
        {
            if (entry.Elements[Branch.Base] is IParameterOwner baseOwner)
            {
                // Null parameters and parameters without an entry in the lookup are skipped.
                foreach (var parameter in baseOwner.OwnedParameters.Where(parameter => parameter != null && mergeEntriesList.ContainsKey(parameter.Guid)))
                {
                    yield return mergeEntriesList[parameter.Guid];
                }
            }

            if (entry.Elements[Branch.Theirs] is IParameterOwner namedOwner)
            {
                foreach (var parameter in namedOwner.OwnedParameters.Where(parameter => parameter != null && mergeEntriesList.ContainsKey(parameter.Guid)))
                {
                    yield return mergeEntriesList[parameter.Guid];
                }
            }

            if (entry.Elements[Branch.Mine] is IParameterOwner mineOwner)
            {
                foreach (var parameter in mineOwner.OwnedParameters.Where(parameter => parameter != null && mergeEntriesList.ContainsKey(parameter.Guid)))
                {
                    yield return mergeEntriesList[parameter.Guid];
                }
            }
        }

        /// <summary>
        /// user doesn't want this element in the diagram view
        /// </summary>
        public bool Exclude(MergeEntry entry)
        {
            // Every entry is kept by this rule.
            return false;
        }
    }
}
