/*
 * Wraps a stored model object as a variable with multiplicity, reading its type from a reference
 * and its two scopes from the ownership tree.
 */
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.WeltaTro.MetaData.BuiltInQueries;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Activity
{
    internal class MyVariable : MyMultiplicityElement, IMyVariable
    {
        public MyVariable(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
        {
        }

        public override AllUmlTypes UmlType => AllUmlTypes.Variable;
        
        /// <summary>
        /// The new modifier hides the inherited Type, so code holding a base-class reference reads
        /// the base member, not this "type" reference.
        /// </summary>
        public new IMyNamedElement Type { 
            get => GetNullableSingleReference<IMyNamedElement>("type");
            set => AddReference("type", value); }
        
        public IMyActivity ActivityScope
        {
            get { return this.GetFirstAncestorOfType<IMyActivity>(); }
        }
        
        public IMyStructuredActivityNode Scope
        {
            // The as cast gives null when the direct owner is not a structured activity node.
            get { return this.Owner as IMyStructuredActivityNode; }
        }
    }
}
