/*
 * Implements a view-data rule that, given a merge entry and a lookup of merge entries keyed by
 * Guid, returns the related entries to show alongside it. For a connection, it gathers from all
 * three branches the entries of the elements its owned ends connect to and the entries of its
 * information flows. For a diagram node or edge, it gathers the entry of each branch's owner.
 * Unchanged entries yield nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AlraNex.Backend.DataContracts.Interfaces;
using AlraNex.DiffAndMerge.DataContracts.Model;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using IModelObject = MelteBex.DataModels.WeltaTro.MetaData.IModelObject;
using MelteBex.DataModels.MyUml.Uml2.InformationFlows;

namespace AlraNex.Backend.Implementation.Manager.ViewDataRule
{
    /// <summary>
    /// Adds to a connector's entry the entries of its ends' connected elements and its information
    /// flows, and to diagram nodes and edges the entries of their owners.
    /// </summary>
    class ConnectorViewRule : IViewDataRule
    {
        /// <summary>
        /// A related element whose Guid is not a key in mergeEntriesList is skipped rather than
        /// failing, so the result only holds entries already in that lookup.
        /// </summary>
        public IEnumerable<MergeEntry> AlsoInclude(MergeGraph preMergeGraph, MergeEntry entry, IDictionary<string, MergeEntry> mergeEntriesList)
        {
            // A set, so an element reached from several branches or routes is added once when its
            // entries compare equal; e.g. a connector in Base and Mine with the same two ends
            // gives four ends but two entries.
            HashSet<MergeEntry> objectList = new HashSet<MergeEntry>();

            // Early exit: when neither Theirs nor Mine is modified and Theirs is still identical,
            // the empty set is returned and nothing related is pulled in.
            if (!entry.IsBranchModified(Branch.Theirs) && !entry.IsBranchModified(Branch.Mine) &&
                entry.DiffState[Branch.Theirs] == DiffState.Identical)
            {
                return objectList;
            }

            // The chain tests connection first, then node, then edge, so an entry whose branches
            // hold different kinds is handled by the first match; a null branch element fails
            // every is test.
            if (entry.Elements[Branch.Base] is IConnection ||
                entry.Elements[Branch.Theirs] is IConnection ||
                entry.Elements[Branch.Mine] is IConnection)
            {
                // Ends and flows from all three branches are concatenated with repeats kept; the
                // set collapses them later.
                List<IConnectionEnd> endList = new List<IConnectionEnd>();
                List<IMyInformationFlow> generalsList = new List<IMyInformationFlow>();
                IConnection xmlObjbase = entry.Elements[Branch.Base] as IConnection;
                IConnection xmlObjtheir = entry.Elements[Branch.Theirs] as IConnection;
                IConnection xmlObjmy = entry.Elements[Branch.Mine] as IConnection;
                // as yields null when a branch lacks the element or holds another type, so only
                // branches holding a connection contribute.
                if (xmlObjbase != null)
                {
                    endList.AddRange(xmlObjbase.OwnedEnds);
                    generalsList.AddRange(xmlObjbase.Abstractions);
                }
                if (xmlObjtheir != null)
                {
                    endList.AddRange(xmlObjtheir.OwnedEnds);
                    generalsList.AddRange(xmlObjtheir.Abstractions);
                }
                if (xmlObjmy != null)
                {
                    endList.AddRange(xmlObjmy.OwnedEnds);
                    generalsList.AddRange(xmlObjmy.Abstractions);
                }
                // Only ends whose connected element is a model object with an entry in the lookup
                // contribute; null ends and other connected types are dropped.
                objectList.UnionWith(
                endList.Where(a => a != null 
                && a.ConnectedElement is IModelObject 
                && mergeEntriesList.ContainsKey(((IModelObject) a.ConnectedElement).Guid))
                .Select(a => mergeEntriesList[((IModelObject)(a.ConnectedElement)).Guid])
                );

                // Information flows are looked up by their own Guid rather than through an end.
                objectList.UnionWith(
                    generalsList.Where(a => a != null && mergeEntriesList.ContainsKey(a.Guid))
                        .Select(a => mergeEntriesList[a.Guid])
                    );
             
            }
            else if (entry.Elements[Branch.Base] is MelteBex.DataModels.MyUml.DiagramInterchange.IMyGraphNode ||
                entry.Elements[Branch.Theirs] is MelteBex.DataModels.MyUml.DiagramInterchange.IMyGraphNode ||
                entry.Elements[Branch.Mine] is MelteBex.DataModels.MyUml.DiagramInterchange.IMyGraphNode)
            {
                // For a node, the result is the owner's entry of each branch that has one; the set
                // keeps each to a single item.
                var nodeBase = entry.Elements[Branch.Base];
                var nodeTheir = entry.Elements[Branch.Theirs];
                var nodeMy = entry.Elements[Branch.Mine];
                // Each branch's owner is resolved separately because it may differ between
                // branches; a null element or an owner that is not a model object is skipped.
                if (nodeBase?.ParentObject is IModelObject parentBase && mergeEntriesList.TryGetValue(parentBase.Guid, out var parentEntryBase))
                {
                    objectList.Add(parentEntryBase);
                }
                if (nodeTheir?.ParentObject is IModelObject parentTheir && mergeEntriesList.TryGetValue(parentTheir.Guid, out var parentEntryTheir))
                {
                    objectList.Add(parentEntryTheir);
                }
                if (nodeMy?.ParentObject is IModelObject parentMy && mergeEntriesList.TryGetValue(parentMy.Guid, out var parentEntryMy))
                {
                    objectList.Add(parentEntryMy);
                }
            }
            else if (entry.Elements[Branch.Base] is MelteBex.DataModels.MyUml.DiagramInterchange.IMyGraphEdge ||
                entry.Elements[Branch.Theirs] is MelteBex.DataModels.MyUml.DiagramInterchange.IMyGraphEdge ||
                entry.Elements[Branch.Mine] is MelteBex.DataModels.MyUml.DiagramInterchange.IMyGraphEdge)
            {
                // Edges follow the same rule as nodes: the owner's entry of each branch.
                var edgeBase = entry.Elements[Branch.Base];
                var edgeTheir = entry.Elements[Branch.Theirs];
                var edgeMy = entry.Elements[Branch.Mine];
                // Same per-branch owner lookup as for nodes; an owner missing from the lookup adds
                // nothing.
                if (edgeBase?.ParentObject is IModelObject parentBase && mergeEntriesList.TryGetValue(parentBase.Guid, out var parentEntryBase))
                {
                    objectList.Add(parentEntryBase);
                }
                if (edgeTheir?.ParentObject is IModelObject parentTheir && mergeEntriesList.TryGetValue(parentTheir.Guid, out var parentEntryTheir))
                {
                    objectList.Add(parentEntryTheir);
                }
                if (edgeMy?.ParentObject is IModelObject parentMy && mergeEntriesList.TryGetValue(parentMy.Guid, out var parentEntryMy))
                {
                    objectList.Add(parentEntryMy);
                }
            }


            // Empty for entries that are neither connection, node nor edge.
            return objectList;
        }

        /// <summary>
        /// Checks connector ends first, then edges, then nodes; status starts false and each tested
        /// case assigns false, so every entry yields false.
        /// </summary>
        public bool Exclude(MergeEntry mObj)
        {
            var status = false;

            if (!(mObj.Elements[Branch.Base] is MelteBex.DataModels.MyUml.Uml2.CompositeStructure.IMyConnectorEnd) && 
                !(mObj.Elements[Branch.Theirs] is MelteBex.DataModels.MyUml.Uml2.CompositeStructure.IMyConnectorEnd) && 
                !(mObj.Elements[Branch.Mine] is MelteBex.DataModels.MyUml.Uml2.CompositeStructure.IMyConnectorEnd))
            {
                if (mObj.Elements[Branch.Base] is MelteBex.DataModels.MyUml.DiagramInterchange.IMyGraphEdge || 
                    mObj.Elements[Branch.Theirs] is MelteBex.DataModels.MyUml.DiagramInterchange.IMyGraphEdge || 
                    mObj.Elements[Branch.Mine] is MelteBex.DataModels.MyUml.DiagramInterchange.IMyGraphEdge)
                {
                    status = false;
                }
                else if (mObj.Elements[Branch.Base] is MelteBex.DataModels.MyUml.DiagramInterchange.IMyGraphNode || 
                    mObj.Elements[Branch.Theirs] is MelteBex.DataModels.MyUml.DiagramInterchange.IMyGraphNode || 
                    mObj.Elements[Branch.Mine] is MelteBex.DataModels.MyUml.DiagramInterchange.IMyGraphNode)
                {
                    status = false;
                }
            }
            return status;
        }
    }
}
