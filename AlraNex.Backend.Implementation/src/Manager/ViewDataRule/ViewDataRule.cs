/*
 * Three view-data rules each take one merge entry, look at its element in the base, theirs and
 * mine branches, and return further merge entries to show along with it. Related objects are found
 * by looking up their identifier ids in the given dictionary, and any object without an entry
 * there is skipped. The connections rule acts only on changed entries and follows connection ends,
 * flow abstractions or a graph element's parent. The parameters rule follows owned parameters, and
 * the templateable rule follows template bindings and the parameters of the element's template
 * signature. None of the rules read the pre-merge graph argument.
 */
namespace AlraNex.Backend.Implementation.Manager.ViewDataRule
{
    using System.Collections.Generic;
    using System.Linq;
    using AlraNex.Backend.DataContracts.Interfaces;
    using AlraNex.DiffAndMerge.DataContracts.Model;
    using AlraNex.DiffAndMerge.DataContracts.Model.Branches;
    using MelteBex.DataModels.MyUml.Uml2.Classes;
    using MelteBex.DataModels.MyUml.Uml2.Templates;
    using MelteBex.DataModels.WeltaTro.MetaData;
    using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
    using MelteBex.DataModels.MyUml.DiagramInterchange;
    using MelteBex.DataModels.MyUml.Uml2.InformationFlows;

    /// <summary>
    /// Returns related entries only for entries that changed. It picks the first matching kind in
    /// this order: connection, graph node, graph edge.
    /// </summary>
    internal class ConnectionsViewDataRule : IViewDataRule
    {
        public IEnumerable<MergeEntry> AlsoInclude(MergeGraph preMergeGraph, MergeEntry entry, IDictionary<string, MergeEntry> mergeEntriesList)
        {
            // A set, so the same entry object reached from more than one branch, or from both an
            // end and an abstraction, is returned only once.
            var returnValue = new HashSet<MergeEntry>();

            // An entry unmodified in both branches and with an Equal theirs diff state gets an
            // empty result.
            if (entry.IsBranchModified(Branch.Theirs) 
                || entry.IsBranchModified(Branch.Mine)
                || entry.DiffState[Branch.Theirs] != DiffState.Equal)
            {
                // If any branch holds a connection, this path wins even when another branch holds
                // a graph node or edge.
                if (entry.Elements[Branch.Base] is IConnection || entry.Elements[Branch.Theirs] is IConnection || entry.Elements[Branch.Mine] is IConnection)
                {
                    // Ends and abstractions from all three branches are pooled, so objects that
                    // appear only in one branch are still followed.
                    var sources = new List<IConnectionEnd>();
                    var flowAbstractions = new List<IMyInformationFlow>();
                    if (entry.Elements[Branch.Base] is IConnection connectionBase)
                    {
                        sources.AddRange(connectionBase.OwnedEnds);
                        flowAbstractions.AddRange(connectionBase.Abstractions);
                    }

                    if (entry.Elements[Branch.Theirs] is IConnection connectionTheirs)
                    {
                        sources.AddRange(connectionTheirs.OwnedEnds);
                        flowAbstractions.AddRange(connectionTheirs.Abstractions);
                    }

                    if (entry.Elements[Branch.Mine] is IConnection connectionMine)
                    {
                        sources.AddRange(connectionMine.OwnedEnds);
                        flowAbstractions.AddRange(connectionMine.Abstractions);
                    }

                    // An end is dropped when it is null, when its connected element is not a model
                    // object, or when that element's id has no entry.
                    returnValue.UnionWith(sources
                        .Where(x => x != null && x.ConnectedElement is IModelObject && mergeEntriesList.ContainsKey(((IModelObject)x.ConnectedElement).Identifier.Id))
                        .Select(x => mergeEntriesList[((IModelObject)x.ConnectedElement).Identifier.Id]));
                    // Flow abstractions are looked up by their own id rather than through a
                    // connected element; nulls and ids without an entry are dropped.
                    returnValue.UnionWith(flowAbstractions
                        .Where(x => x != null && mergeEntriesList.ContainsKey(((IModelObject)x).Identifier.Id))
                        .Select(x => mergeEntriesList[((IModelObject)x).Identifier.Id]));
                }
                else if (entry.Elements[Branch.Base] is IMyGraphNode || entry.Elements[Branch.Theirs] is IMyGraphNode || entry.Elements[Branch.Mine] is IMyGraphNode)
                {
                    // Each branch's parent is added separately. For example, a node whose parent
                    // is A in base and B in mine yields the entries of both A and B.
                    var eltBase = entry.Elements[Branch.Base];
                    var eltTheirs = entry.Elements[Branch.Theirs];
                    var eltMine = entry.Elements[Branch.Mine];
                    if (eltBase != null && eltBase.ParentObject is IModelObject parentBase && mergeEntriesList.TryGetValue(parentBase.Identifier.Id, out var parentEntryBase))
                    {
                        returnValue.Add(parentEntryBase);
                    }

                    if (eltTheirs != null && eltTheirs.ParentObject is IModelObject parentTheirs && mergeEntriesList.TryGetValue(parentTheirs.Identifier.Id, out var parentEntryTheirs))
                    {
                        returnValue.Add(parentEntryTheirs);
                    }

                    if (eltMine != null && eltMine.ParentObject is IModelObject parentMine && mergeEntriesList.TryGetValue(parentMine.Identifier.Id, out var parentEntryMine))
                    {
                        returnValue.Add(parentEntryMine);
                    }
                }
                else if (entry.Elements[Branch.Base] is IMyGraphEdge || entry.Elements[Branch.Theirs] is IMyGraphEdge || entry.Elements[Branch.Mine] is IMyGraphEdge)
                {
                    // Same parent lookup as for nodes; an element that is a graph node in any
                    // branch never reaches this path.
                    var eltBase = entry.Elements[Branch.Base];
                    var eltTheirs = entry.Elements[Branch.Theirs];
                    var eltMine = entry.Elements[Branch.Mine];
                    if (eltBase != null && eltBase.ParentObject is IModelObject parentBase && mergeEntriesList.TryGetValue(parentBase.Identifier.Id, out var parentEntryBase))
                    {
                        returnValue.Add(parentEntryBase);
                    }

                    if (eltTheirs != null && eltTheirs.ParentObject is IModelObject parentTheirs && mergeEntriesList.TryGetValue(parentTheirs.Identifier.Id, out var parentEntryTheirs))
                    {
                        returnValue.Add(parentEntryTheirs);
                    }

                    if (eltMine != null && eltMine.ParentObject is IModelObject parentMine && mergeEntriesList.TryGetValue(parentMine.Identifier.Id, out var parentEntryMine))
                    {
                        returnValue.Add(parentEntryMine);
                    }
                }
            }

            // Empty when the entry is unchanged or is neither a connection nor a graph node or
            // edge.
            return returnValue;
        }
    }

    /// <summary>
    /// Applies to every entry without checking for changes. As an iterator it runs lazily, so the
    /// dictionary is read only when the caller enumerates the result.
    /// </summary>
    public class ParametersViewRule : IViewDataRule
    {
        public IEnumerable<MergeEntry> AlsoInclude(MergeGraph preMergeGraph, MergeEntry entry, IDictionary<string, MergeEntry> mergeEntriesList)
        {
            // An element that is null or not a parameter owner yields null here, and that branch
            // contributes nothing.
            IParameterOwner ownerBase = entry.Elements[Branch.Base] as IParameterOwner;
            IParameterOwner ownerTheirs = entry.Elements[Branch.Theirs] as IParameterOwner;
            IParameterOwner ownerMine = entry.Elements[Branch.Mine] as IParameterOwner;

            if (ownerBase != null)
            {
                // No de-duplication: a parameter present in all three branches yields its entry
                // three times.
                foreach (IMyParameter param in ownerBase.OwnedParameters.Where(x => x != null && mergeEntriesList.ContainsKey(((IModelObject)x).Identifier.Id)))
                {
                    yield return mergeEntriesList[((IModelObject)param).Identifier.Id];
                }
            }

            if (ownerTheirs != null)
            {
                foreach (IMyParameter param in ownerTheirs.OwnedParameters.Where(x => x != null && mergeEntriesList.ContainsKey(((IModelObject)x).Identifier.Id)))
                {
                    yield return mergeEntriesList[((IModelObject)param).Identifier.Id];
                }
            }

            if (ownerMine != null)
            {
                foreach (IMyParameter param in ownerMine.OwnedParameters.Where(x => x != null && mergeEntriesList.ContainsKey(((IModelObject)x).Identifier.Id)))
                {
                    yield return mergeEntriesList[((IModelObject)param).Identifier.Id];
                }
            }
        }
    }

    /// <summary>
    /// Collects template bindings from all branches directly, and template parameters indirectly
    /// through the merge entry of the element's template signature.
    /// </summary>
    public class TemplateableElementsViewRule : IViewDataRule
    {
        public IEnumerable<MergeEntry> AlsoInclude(MergeGraph preMergeGraph, MergeEntry entry, IDictionary<string, MergeEntry> mergeEntriesList)
        {
            var bindings = new List<ITemplateBindingConnection>();
            var signatures = new List<IMyTemplateSignature>();

            var templateableBase = entry.Elements[Branch.Base] as IMyTemplateableElement;
            var templateableTheirs = entry.Elements[Branch.Theirs] as IMyTemplateableElement;
            var templateableMine = entry.Elements[Branch.Mine] as IMyTemplateableElement;

            if (templateableBase != null)
            {
                // Bindings from all three branches are gathered before lookup, so a binding
                // present in several branches appears several times in the result.
                bindings.AddRange(templateableBase.TemplateBindings.Cast<ITemplateBindingConnection>());
                // A branch without a signature adds nothing to the signature list, but its
                // bindings are still collected.
                if (templateableBase.TemplateSignature != null)
                {
                    signatures.Add(templateableBase.TemplateSignature);
                }
            }

            if (templateableTheirs != null)
            {
                bindings.AddRange(templateableTheirs.TemplateBindings.Cast<ITemplateBindingConnection>());
                if (templateableTheirs.TemplateSignature != null)
                {
                    signatures.Add(templateableTheirs.TemplateSignature);
                }
            }

            if (templateableMine != null)
            {
                bindings.AddRange(templateableMine.TemplateBindings.Cast<ITemplateBindingConnection>());
                if (templateableMine.TemplateSignature != null)
                {
                    signatures.Add(templateableMine.TemplateSignature);
                }
            }

            // Bindings that are not model objects are dropped by OfType. Lookup happens lazily
            // when the result is enumerated.
            var entries = bindings.OfType<IModelObject>()
                .Where(x => mergeEntriesList.ContainsKey(x.Identifier.Id))
                .Select(x => mergeEntriesList[x.Identifier.Id]);

            // The signature's own entry is looked up first and its parameters are then read from
            // that entry's three branch elements. If the signature has no entry, none of its
            // parameters are returned, even ones that have entries.
            var additionalEntries = signatures.OfType<IModelObject>()
                .Where(x => mergeEntriesList.ContainsKey(x.Identifier.Id))
                .Select(x => mergeEntriesList[x.Identifier.Id])
                .SelectMany(x => this.GetTemplateParametersFromOwner(x, mergeEntriesList));

            // Binding entries come first, then template parameter entries. Duplicates are kept.
            return entries.Concat(additionalEntries);
        }

        /// <summary>
        /// Reads the template signature stored in each branch of the given entry and maps its owned
        /// parameters to their merge entries.
        /// </summary>
        private IEnumerable<MergeEntry> GetTemplateParametersFromOwner(MergeEntry entry, IDictionary<string, MergeEntry> mergeEntriesList)
        {
            var templateParameters = new List<IMyTemplateParameter>();

            // The entry is expected to hold a signature; a branch whose element is not one
            // contributes no parameters.
            var signatureBase = entry.Elements[Branch.Base] as IMyTemplateSignature;
            var signatureTheirs = entry.Elements[Branch.Theirs] as IMyTemplateSignature;
            var signatureMine = entry.Elements[Branch.Mine] as IMyTemplateSignature;

            if (signatureBase != null)
            {
                templateParameters.AddRange(signatureBase.OwnedParameters);
            }

            if (signatureTheirs != null)
            {
                templateParameters.AddRange(signatureTheirs.OwnedParameters);
            }

            if (signatureMine != null)
            {
                templateParameters.AddRange(signatureMine.OwnedParameters);
            }

            // Parameters that are not model objects or whose id has no entry are dropped. A
            // parameter found in several branches is returned once per branch.
            return templateParameters.OfType<IModelObject>()
                .Where(x => mergeEntriesList.ContainsKey(x.Identifier.Id))
                .Select(x => mergeEntriesList[x.Identifier.Id]);
        }
    }
}
