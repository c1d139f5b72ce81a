/*
 * Classifies flag-combined DiffState values by existence and change, and turns a pair of
 * per-branch states into short display text. Each predicate masks bits, so a value counts as soon
 * as any listed flag is set, whatever other flags it carries. FormatDiffState compares cleaned
 * strings against the same NotExists text that FormatDiffStateString substitutes.
 */
using AlraNex.DiffAndMerge.DataContracts.Model;

namespace AlraNex.Backend.DataContracts.Utils;

public static class DiffHelper
{
	public static bool IsExistentialDiffState(DiffState diffState)
		=> (diffState & DiffState.New) != 0 || IsNonExistentialDiffState(diffState);

	public static bool IsNonExistentialDiffState(DiffState diffState)
		=> (diffState & (DiffState.Removed | DiffState.Nonexistence)) != 0;

	/// <summary>
	/// A value made only of Unmodified, Unknown or SubElementModified flags is not counted as a
	/// change.
	/// </summary>
	public static bool IsChangingDiffState(DiffState diffState)
		=> (diffState & (DiffState.Moved | DiffState.Removed | DiffState.New | DiffState.Nonexistence | DiffState.Modified)) != 0;

	public static bool AtLeastOneBranchNonExistent(TinyKeyValueList<DiffState> diffStates)
		=> IsNonExistentialDiffState(diffStates[Branch.BranchA]) ||
		   IsNonExistentialDiffState(diffStates[Branch.BranchB]);

	/// <summary>
	/// BranchA is checked first and wins when both branches are non-existent; default(Branch) is
	/// returned when neither is.
	/// </summary>
	public static Branch GetFirstNonExistentBranch(TinyKeyValueList<DiffState> diffStates)
	{
		if (IsNonExistentialDiffState(diffStates[Branch.BranchA]))
		{
			return Branch.BranchA;
		}

		if (IsNonExistentialDiffState(diffStates[Branch.BranchB]))
		{
			return Branch.BranchB;
		}

		return default;
	}

	/// <summary>
	/// Example: A Unmodified and B Modified give "Modified in B"; equal states, including both
	/// non-existent, take the "in both" form.
	/// </summary>
	public static string FormatDiffState(DiffState branchADiffState, DiffState branchBDiffState)
	{
		var aStateStr = FormatDiffStateString(branchADiffState);
		var bStateStr = FormatDiffStateString(branchBDiffState);
		const string branchA = "A";
		const string branchB = "B";

		if (aStateStr == bStateStr)
		{
			return $"{aStateStr} in both";
		}

		if (aStateStr == NotExists)
		{
			return $"{bStateStr} in {branchB}";
		}

		if (bStateStr == NotExists)
		{
			return $"{aStateStr} in {branchA}";
		}

		if (aStateStr == "Unmodified")
		{
			return $"{bStateStr} in {branchB}";
		}

		if (bStateStr == "Unmodified")
		{
			return $"{aStateStr} in {branchA}";
		}

		return $"{aStateStr} in {branchA}, {bStateStr} in {branchB}";
	}

	public static string FormatDiffStateString(DiffState diffState) => FormatDiffStateString(diffState.ToString());

	public static string FormatDiffStateString(string diffState) => diffState
		.Replace("Unmodified, ", "")
		.Replace("SubElementModified", "Child modified")
		.Replace("Nonexistence", NotExists);

	private static readonly string NotExists = "Doesn't Exist";
}
