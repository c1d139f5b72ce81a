/*
 * Wraps an intermediate object as a UML interface realization. Contract and ImplementingClassifier
 * are typed views over the Target and Source ends inherited from MyRealization. Both setters write
 * straight through to those ends, so the two views and the ends they wrap never hold separate
 * values.
 */
using System;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.WeltaTro.MetaData.BuiltInQueries;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using IMyAbstraction = MelteBex.DataModels.MyUml.Uml2.Classes.IMyAbstraction;
using IMyRelationship = MelteBex.DataModels.MyUml.Uml2.Classes.IMyRelationship;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes
{
    internal class MyInterfaceRealization : MyRealization, IMyInterfaceRealization
    {
        
        public MyInterfaceRealization(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade) { }

        public override AllUmlTypes UmlType => AllUmlTypes.InterfaceRealization;
        
        public IMyInterface Contract
        {
            // The as-cast gives null, not an exception, when Target holds something that is not an
            // IMyInterface.
            get => Target as IMyInterface;
            set
            {
                // Null is rejected, so this property cannot clear the Target end; the same applies
                // to ImplementingClassifier and Source below.
                if (value == null)
                    throw new ArgumentNullException();

                Target = value;
            }
        }

        public IMyBehavioredClassifier ImplementingClassifier
        {
            get => Source as IMyBehavioredClassifier;
            set
            {
                if (value == null)
                    throw new ArgumentNullException();

                Source = value;
            }
        }
    }
}
