/*
 * Reuses all of the classifier's behaviour, including flag storage and template support, and adds
 * only the DataType type tag and a view of owned operations.
 */
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.MyUml;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.WeltaTro.Contracts;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes
{
     /// <summary>
     /// Classifier that also exposes its owned operations.
     /// </summary>
     internal class MyDataType : MyClassifier, IMyDataType
    {
         /// <summary>
         /// Hands both arguments unchanged to the classifier base.
         /// </summary>
         public MyDataType(IIntermediateObject intermediateObject, IWeltaTroFacade facade)
            : base(intermediateObject, facade)
        {
        }
          public override AllUmlTypes UmlType
        {
            get
            {
                // Overrides the reported type so callers that switch on UmlType treat this element
                // as a data type.
                return AllUmlTypes.DataType;
            }
        }
           /// <summary>
           /// Only owned elements that are operations.
           /// </summary>
           public IEnumerable<IMyOperation> OwnedOperations
        {
            get
            {
                // Gives an empty sequence rather than null when no owned element is an operation.
                return OwnedElements.OfType<IMyOperation>();
            }
        }

    }
}
