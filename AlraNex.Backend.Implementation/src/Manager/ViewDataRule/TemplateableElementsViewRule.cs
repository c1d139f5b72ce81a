/*
 * Given a merge entry for a templateable element, returns the merge entries of the template
 * bindings it has in branches A, B and Base, followed by the merge entries of the owned parameters
 * of its template signatures. The signature entries are only used to reach the parameters:
 * AlsoIncludeTemplateParameters is applied to each one, and the signature entries themselves are
 * not returned. Objects are matched to entries by Guid, and objects without an entry are dropped.
 */
using System.Collections.Generic;
using System.Linq;
using AlraNex.Backend.DataContracts.Interfaces;
using AlraNex.DiffAndMerge.DataContracts.Model;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using IModelObject = MelteBex.DataModels.WeltaTro.MetaData.IModelObject;
using MelteBex.DataModels.MyUml.Uml2.Templates;

namespace AlraNex.Backend.Implementation.Manager.ViewDataRule;

public class TemplateableElementsViewRule : IViewDataRule
{
    public IEnumerable<MergeEntry> AlsoInclude(
        MergeGraph preMergeGraph, MergeEntry entry, IDictionary<string, MergeEntry> mergeEntriesList)
    {
        // Entries are gathered from A, B and Base without deduplication, so an object present
        // in several branches yields its merge entry more than once.
        var templateBindings = new List<ITemplateBindingConnection>();
        var templateSignatures = new List<IMyTemplateSignature>();

        if (entry.Elements[Branch.A] is IMyTemplateableElement templateableElement1)
        {
            // Cast throws InvalidCastException during AddRange if any binding does not implement
            // ITemplateBindingConnection.
            templateBindings.AddRange(templateableElement1.TemplateBindings.Cast<ITemplateBindingConnection>());
            if (templateableElement1.TemplateSignature != null)
            {
                templateSignatures.Add(templateableElement1.TemplateSignature);
            }
        }
        
        if (entry.Elements[Branch.B] is IMyTemplateableElement templateableElement2)
        {
            templateBindings.AddRange(templateableElement2.TemplateBindings.Cast<ITemplateBindingConnection>());
            if (templateableElement2.TemplateSignature != null)
            {
                templateSignatures.Add(templateableElement2.TemplateSignature);
            }
        }
        
        if (entry.Elements[Branch.Base] is IMyTemplateableElement templateableElement4)
        {
            templateBindings.AddRange(templateableElement4.TemplateBindings.Cast<ITemplateBindingConnection>());
            if (templateableElement4.TemplateSignature != null)
            {
                templateSignatures.Add(templateableElement4.TemplateSignature);
            }
        }
        
        // The queries are lazy, so the dictionary is read only when the caller enumerates the
        // result. For example, a binding present in both A and Base that has an entry yields that
        // entry twice.
        var tbs = templateBindings.OfType<IModelObject>()
            .Where(t => mergeEntriesList.ContainsKey(t.Guid))
            .Select(tb => mergeEntriesList[tb.Guid]);
        
        var tss = templateSignatures.OfType<IModelObject>()
            .Where(t => mergeEntriesList.ContainsKey(t.Guid))
            .Select(ts => mergeEntriesList[ts.Guid]).SelectMany(a => AlsoIncludeTemplateParameters(a, mergeEntriesList));

        return tbs.Concat(tss);
    }
    
    /// <summary>
    /// Accepts any entry: a branch whose element is not a template signature adds nothing, so an
    /// entry with no signature in any branch yields an empty sequence.
    /// </summary>
    public IEnumerable<MergeEntry> AlsoIncludeTemplateParameters(MergeEntry entry, IDictionary<string, MergeEntry> mergeEntriesList)
    {
        var templateParameters = new List<IMyTemplateParameter>();
        
        if (entry.Elements[Branch.A] is IMyTemplateSignature templateSignature1)
        {
            templateParameters.AddRange(templateSignature1.OwnedParameters);
        }
        
        if (entry.Elements[Branch.B] is IMyTemplateSignature templateSignature2)
        {
            templateParameters.AddRange(templateSignature2.OwnedParameters);
        }
        
        if (entry.Elements[Branch.Base] is IMyTemplateSignature templateSignature4)
        {
            templateParameters.AddRange(templateSignature4.OwnedParameters);
        }
        
        return templateParameters.OfType<IModelObject>()
            .Where(t => mergeEntriesList.ContainsKey(t.Guid))
            .Select(tb => mergeEntriesList[tb.Guid]);
    }

    /// <summary>
    /// This rule never hides an entry.
    /// </summary>
    public bool Exclude(MergeEntry entry) => false;
}
