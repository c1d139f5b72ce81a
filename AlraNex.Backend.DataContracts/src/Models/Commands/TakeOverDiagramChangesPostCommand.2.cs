/*
 * Names a branch and an array of ids whose diagram changes are taken over; the array is null until
 * it is set.
 */
using AlraNex.DiffAndMerge.DataContracts.Model;

namespace AlraNex.Backend.DataContracts.Models.Commands
{
	public class TakeOverDiagramChangesPostCommand
	{
		private Branch _branch;
		private string[] _idsToTakeOver;

		public Branch Branch
		{
			get { return _branch; }
			set { _branch = value; }
		}

		public string[] IdsToTakeOver
		{
			get { return _idsToTakeOver; }
			set { _idsToTakeOver = value; }
		}
	}
}
