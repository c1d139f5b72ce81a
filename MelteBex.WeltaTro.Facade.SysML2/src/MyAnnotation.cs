/*
 * Reads an annotation relationship from both ends. The annotated element is its single target. The
 * annotating element is the owned annotating element, or the owning related element when none is
 * owned.
 */
using System;
using System.Linq;
using MelteBex.DataModels.MySysML2;
using MelteBex.WeltaTro.Contracts;

namespace MelteBex.WeltaTro.Facade.SysML2;

public class MyAnnotation : MyRelationship, MelteBex.DataModels.MySysML2.IMyAnnotation
{
    public MyAnnotation(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
    {
    }

    public IMyAnnotatingElement OwnedAnnotatingElement => this.OwnedRelatedElement.OfType<IMyAnnotatingElement>().FirstOrDefault();

    public IMySysMLElement OwningAnnotatedElement
    {
        get
        {
            // The owning annotated element is set only when this relationship is owned by the very
            // element it annotates.
            if (this.OwningRelatedElement != this.AnnotatedElement)
            {
                return null;
            }
            return this.OwningRelatedElement;
        }
    }

    public IMyAnnotatingElement OwningAnnotatingElement => this.OwningRelatedElement as IMyAnnotatingElement;

    public IMySysMLElement AnnotatedElement
    {
        // SingleOrDefault gives null when there is no target and throws when there is more than
        // one.
        get => this.Target.SingleOrDefault();
        set => throw new NotSupportedException();
    }

    public IMyAnnotatingElement AnnotatingElement
    {
        get
        {
            if (this.OwnedAnnotatingElement is null)
            {
                return this.OwningAnnotatingElement;
            }
            return this.OwnedAnnotatingElement;
        }
    }
}
