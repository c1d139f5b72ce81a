using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Actions;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Contracts;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.WeltaTro.Facade.Contract;
#endif
namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Actions
{
    /// <summary>
    /// Adds a result pin to the base variable action.
    /// </summary>
    internal class MyReadVariableAction : MyVariableAction, IMyReadVariableAction
    {
        public MyReadVariableAction (IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base (intermediateObject, facade)
        {
        }
        /// <summary>
        /// Kind tag for the read form of a variable action.
        /// </summary>
        public override AllUmlTypes UmlType
        {
            get
            {
                return AllUmlTypes.ReadVariableAction ;
            }
        }
        /// <summary>
        /// Output pin receiving the variable value.
        /// </summary>
        public IMyOutputPin Result
        {
            get
            {
                return GetSingleReference <IMyOutputPin>("LL:rjRU8HOn6cBg");
            }
            set
            {
                AddReference ("LL:rLwhLQJFVeSb", value);
            }
        }
    }
}
