/*
 * Exposes the two ends of a relationship, each held as a single reference on the underlying
 * object. Reading an end goes through GetSingleReference. Writing an end first searches OwnedEnds
 * for an end connected to the current value. If that end is also a UML element, mapping links from
 * it to the new element are recorded in the facade's model view, and then the new reference is
 * stored. Both setters reject null with ArgumentNullException.
 */
using System;
using System.Linq;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using MelteBex.DataModels.MyUml.Uml2.Templates;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Collections;
using MelteBex.WeltaTro.Contracts.Extensions;

#nullable enable
namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes;

internal class MyDirectedRelationship(IIntermediateObject intermediateObject, IWeltaTroFacade owningFacade) :
    MyRelationship(intermediateObject, owningFacade), IMyDirectedRelationship
{
    public IMyUmlElement? Source
    {
        get => GetSingleReference<IMyUmlElement?>(Reference.RelationshipSource);
        set
        {
            if (value is null)
                throw new ArgumentNullException();

            // Source is read here, before AddReference replaces it, so the match is against the
            // old end. The cast yields null when the found end is not an IMyUmlElement, and then
            // the mapping step is skipped.
            var oldSource= OwnedEnds.FirstOrDefault(ice => ice.ConnectedElement == Source)
                as IMyUmlElement;
            if (oldSource is not null)
            {
                // Mapping links are only written when the owning facade is an IWeltaTroFacade.
                // Otherwise only the reference itself changes.
                if (OwningFacade is IWeltaTroFacade weltaTroFacade)
                {
                    weltaTroFacade.ModelView.AddReference(oldSource.Identifier,
                        Reference.ReferencedMapping.OriginContributions, value.Identifier);
                    weltaTroFacade.ModelView.AddReference(oldSource.Identifier,
                        Reference.ReferencedMapping.OriginConversions, value.Identifier);
                }
            }

            AddReference(Reference.RelationshipSource, value);
        }
    }

    public IMyUmlElement? Target
    {
        get => GetSingleReference<IMyUmlElement?>(Reference.RelationshipTarget);
        set
        {
            if (value is null)
                throw new ArgumentNullException();
            
            // As in Source, the old end is found before the new reference is stored, but here the
            // links use the target contribution and conversion kinds.
            var oldTarget= OwnedEnds.FirstOrDefault(ice => ice.ConnectedElement == Target) 
                as IMyUmlElement;
            if (oldTarget is not null)
            {
                if (OwningFacade is IWeltaTroFacade weltaTroFacade)
                {
                    weltaTroFacade.ModelView.AddReference(oldTarget.Identifier,
                        Reference.ReferencedMapping.TargetContributions, value.Identifier);
                    weltaTroFacade.ModelView.AddReference(oldTarget.Identifier,
                        Reference.ReferencedMapping.TargetConversions, value.Identifier);
                }
            }

            AddReference(Reference.RelationshipTarget, value);
        }
    }

    /// <summary>
    /// UmlTypeNoRemapping is returned as it is, so a subclass that does not override UmlType
    /// reports that value.
    /// </summary>
    public override AllUmlTypes UmlType => UmlTypeNoRemapping;
}
