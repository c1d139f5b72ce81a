/*
 * Defines the model source flags and the action and perspective enums.
 */
using AlraNex.Backend.DataContracts.Models.Commands;

namespace AlraNex.Backend.DataContracts.Models.Configurations
{
	[Flags]
	public enum ModelSources : ulong
	{
		None = 0,
		WriteDefault = EaFile | Mpms,
		/// <summary>
		/// For example, All is 63 and Mdxml plus Mms is 8 plus 16, which is 24; 63 XOR 24 gives 39,
		/// which is EaFile, Mpms, EaDbms and RawUmM.
		/// </summary>
		ReadDefault = All ^ (Mdxml | Mms),

		EaFile = 1 << 0,
		Mpms = 1 << 1,

		EaDbms = 1 << 2,

		Mdxml = 1 << 3,
		Mms = 1 << 4,

		RawUmM = 1 << 5,
		All = (1 << 6) - 1
	}

	public enum ActionEnum
	{
		TakeElementFromBranch,
		TakeAllFromBranch,
		TakePropertyValueFromBranch,
		TakePropertyValueCustom
	}

	public enum PerspectiveEnum
	{
		Diff,
		Merge
	}
}
