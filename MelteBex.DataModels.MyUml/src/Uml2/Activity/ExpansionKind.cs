/*
 * Three-valued enum in which Parallel is 0, so default(ExpansionKind) is Parallel.
 */
namespace MelteBex.DataModels.MyUml.Uml2.Activity
{
	public enum ExpansionKind
	{
		Parallel,
		Iterative,
		Stream
	}
}
