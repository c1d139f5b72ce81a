/*
 * Gives an intermediate object the data type role, adding no members beyond the classifier
 * behavior it inherits.
 */
namespace MelteBex.WeltaTro.Facade.SysML2
{
    using MelteBex.DataModels.MySysML2;
    using MelteBex.WeltaTro.Contracts;

    public class MyDataType : MyClassifier, IMyDataType
    {
        public MyDataType(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
        {
        }
    }
}
