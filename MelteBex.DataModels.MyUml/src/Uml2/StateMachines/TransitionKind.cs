/*
 * Numbers transition kinds; External, value 0, is what an unset field holds.
 */
namespace MelteBex.DataModels.MyUml.Uml2.StateMachines;

public enum TransitionKind
{
    External = 0,
    Internal = 1,
    Local = 2,
}
