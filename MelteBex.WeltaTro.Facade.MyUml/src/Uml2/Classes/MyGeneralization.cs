using System;
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using MelteBex.DataModels.MyUml.Uml2.Templates;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Collections;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.DataModels.WeltaTro.MetaData;
#if OTHER_VERSION // MelteBex.DataModels.MyUml.Uml2.Attribute exists nowhere
using Attribute = MelteBex.DataModels.MyUml.Uml2.Attribute;
#else
using Attribute = MelteBex.WeltaTro.Contracts.Collections.PropertyName;
#endif

#nullable enable
namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes;

/// <summary>
/// Generalization stored as a directed relationship. The specific classifier is the source and the
/// general classifier is the target.
/// </summary>
internal class MyGeneralization(IIntermediateObject intermediateObject, IWeltaTroFacade owningFacade) :
    MyDirectedRelationship(intermediateObject, owningFacade), IMyGeneralization
{
    public override AllUmlTypes UmlType => AllUmlTypes.Generalization;

    public bool IsSubstitutable
    {
        // Defaults to true when the property has not been stored.
        get => IntermediateObject.GetPropertyValue("is-substitutable", Attribute.IsSubstitutable, true);
        set => IntermediateObject = IntermediateObject.AddOrUpdateProperty("is-substitutable", Attribute.IsSubstitutable, value.ToInvariantString());
    }
    /// <summary>
    /// Accepts only a non-null classifier. The value is written through Target, so the target
    /// mapping links are updated as well.
    /// </summary>
    public IMyClassifier? General
    {
        get => Target as IMyClassifier;
        set
        {
            if (value is null)
                throw new ArgumentNullException();
            
            Target = value;
        }
    }

    /// <summary>
    /// Written through Source, so the origin mapping links follow a change of the specific
    /// classifier.
    /// </summary>
    public IMyClassifier? Specific
    {
        get => Source as IMyClassifier;
        set
        {
            if (value is null)
                throw new ArgumentNullException();
            
            Source = value;
        }
    }

    public IEnumerable<IMyTemplateParameterSubstitution> ParameterSubstitutions => 
        OwnedElements.OfType<IMyTemplateParameterSubstitution>();

    /// <summary>
    /// Shares the Source end with Specific. Assigning null throws from the Source setter.
    /// </summary>
    public IMyClassifier? BoundElement
    {
        get => Source as IMyClassifier;
        set => Source = value;
    }
    
    /// <summary>
    /// The signature belongs to the target classifier, not to this relationship. It reads null, and
    /// a write is ignored, while the target is not a classifier.
    /// </summary>
    public IMyTemplateSignature? TemplateSignature
    {
        get => Target is IMyClassifier classifier 
            ? ((IMyTemplateableElement)classifier).TemplateSignature
            : null;
        set
        {
            if (Target is IMyClassifier classifier)
                ((IMyTemplateableElement)classifier).TemplateSignature = value;
        }
    }
}
