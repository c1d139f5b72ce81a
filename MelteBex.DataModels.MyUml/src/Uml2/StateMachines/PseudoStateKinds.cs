/*
 * Numbers the pseudostate kinds of a state machine; None, value 0, is what an unset field holds.
 */
namespace MelteBex.DataModels.MyUml.Uml2.StateMachines;

public enum PseudoStateKinds
{
    None = 0,
    Initial = 1,
    DeepHistory = 2,
    ShallowHistory = 3,
    Fork = 4,
    Join = 5,
    Junction = 6,
    Choice = 7,
    EntryPoint = 8,
    ExitPoint = 9,
    Terminate = 10,
}
