/*
 * Presents a directed relationship as a UML dependency, with Client and Supplier as aliases for
 * the relationship's Source and Target.
 */
using System;
using MelteBex.DataModels.MyUml;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.WeltaTro.Contracts;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes
{
     internal class MyDependency : MyDirectedRelationship, IMyDependency
    {
         public MyDependency(IIntermediateObject intermediateObject, IWeltaTroFacade facade)
            : base(intermediateObject, facade)
        {
        }

          /// <summary>
          /// Reported as its own dependency type.
          /// </summary>
          public override AllUmlTypes UmlType
        {
            get { return AllUmlTypes.Dependency; }
        }

          /// <summary>
          /// Null is rejected before the write, so Client can be replaced but never cleared through
          /// this property.
          /// </summary>
          public IMyUmlElement Client
        {
            get { return Source; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                Source = value;
            }
        }

        /// <summary>
        /// Like Client, a null Supplier throws, and Target keeps its previous value.
        /// </summary>
        public IMyUmlElement Supplier
        {
            get { return Target; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                Target = value;
            }
        }

    }
}
