/*
 * Represents a UML primitive type, inheriting everything from MyDataType and overriding only
 * UmlType to report PrimitiveType.
 */
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.WeltaTro.Contracts;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes
{
    internal class MyPrimitiveType : MyDataType, IMyPrimitiveType
    {
        public MyPrimitiveType(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade) { }
        
        public override AllUmlTypes UmlType => AllUmlTypes.PrimitiveType;
    }
}
