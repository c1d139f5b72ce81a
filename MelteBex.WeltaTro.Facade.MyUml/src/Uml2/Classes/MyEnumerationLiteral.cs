/*
 * Represents one literal of an enumeration, finding its owner by following a Literal reference
 * backwards and reporting that owner as its classifier. Its value text puts the literal's name in
 * front of the inherited instance-specification value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using MelteBex.DataModels.MyUml.Uml2.Deployments;
using MelteBex.DataModels.MyUml.Uml2.Templates;
using MelteBex.WeltaTro.Contracts;

#nullable enable
namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes;

internal class MyEnumerationLiteral(IIntermediateObject intermediateObject, IWeltaTroFacade owningFacade) :
    MyInstanceSpecification(intermediateObject, owningFacade), IMyEnumerationLiteral
{
    public override AllUmlTypes UmlType => AllUmlTypes.EnumerationLiteral;

    /// <summary>
    /// The owning enumeration is the first incoming Literal reference. It is null when none
    /// exists.
    /// </summary>
    public IMyEnumeration? Enumeration => 
        GetInReferences<IMyEnumeration>(Reference.Literal).FirstOrDefault();

    /// <inheritdoc />
    public IMyEnumeration? Classifier => Enumeration;
    
    /// <summary>
    /// These attributes keep the member out of designer serialization, property grids and editor
    /// completion.
    /// </summary>
    [Obsolete("Not applicable in this class.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    private IEnumerable<IMyClassifier> Classifiers { get; }

    public override string? ValueString
    {
        get
        {
            var baseValueString = base.ValueString;
            
            // A name "Red" with base value "1" gives "Red=1". An empty name returns the base value
            // unchanged, and an empty base value returns just the name.
            if(string.IsNullOrEmpty(this.Name))
                return base.ValueString;
            if(string.IsNullOrEmpty(baseValueString))
                return this.Name;
            return this.Name+"="+base.ValueString;
        }
    }
}
