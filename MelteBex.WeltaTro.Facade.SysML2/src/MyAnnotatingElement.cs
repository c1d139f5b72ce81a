/*
 * Works out which elements an annotating element annotates. Annotation puts the owning annotating
 * relationship, when there is one, ahead of the owned annotations that point elsewhere.
 * AnnotatedElement maps those annotations to their targets, or falls back to the owning namespace
 * when there are none.
 */
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.MySysML2;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facade.MySysML;

namespace MelteBex.WeltaTro.Facade.SysML2;

public class MyAnnotatingElement : MySysMLElement, MelteBex.DataModels.MySysML2.IMyAnnotatingElement
{
    public MyAnnotatingElement(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
    {
    }

    public IEnumerable<IMySysMLElement> AnnotatedElement
    {
        get
        {
            // With no annotations, the result is a one-item sequence holding the owning namespace,
            // even when that namespace is null.
            if (!(this.Annotation.NotEmpty()))
            {
                System.Collections.Generic.IEnumerable<IMySysMLElement> owningNamespaces = new IMyNamespace[] { OwningNamespace };
                return owningNamespaces;
            }
            return this.Annotation.Select(annotation => annotation.AnnotatedElement).RemoveNull();
        }
    }

    public IMyAnnotation OwningAnnotatingRelationship => this.OwningRelationship as IMyAnnotation;

    /// <summary>
    /// Owned annotations whose target is this element itself are left out, so they never count as
    /// annotating relationships here.
    /// </summary>
    public IEnumerable<IMyAnnotation> OwnedAnnotatingRelationship => this.OwnedRelationship.OfType<IMyAnnotation>().Where(annotation => annotation.AnnotatedElement != this);

    public System.Collections.Generic.IEnumerable<IMyAnnotation> Annotation
    {
        get
        {
            if (this.OwningAnnotatingRelationship is not null)
            {
                // Putting the owning relationship first keeps its target ahead of the owned
                // annotations' targets in AnnotatedElement.
                return this.OwnedAnnotatingRelationship.Prepend(OwningAnnotatingRelationship);
            }
            return this.OwnedAnnotatingRelationship;
        }
    }
}
