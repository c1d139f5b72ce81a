/*
 * Records a snapshot of diff-and-merge progress. The constructor sets the counts, flags and
 * message, and then derives CurrentProgress as a fraction. Every setter is private, so each
 * progress update needs a new instance.
 */
#nullable enable

namespace AlraNex.DiffAndMerge.DataContracts.Model;

public class DiffAndMergeProgress
{
	private double _currentProgress;

	public double CurrentProgress
	{
		get => _currentProgress;
		private set => _currentProgress = value;
	}

	private bool _hasError;

	public bool HasError
	{
		get => _hasError;
		private set => _hasError = value;
	}

	private bool _isCompleted;

	public bool IsCompleted
	{
		get => _isCompleted;
		private set => _isCompleted = value;
	}

	private long _itemCount;

	public long ItemCount
	{
		get => _itemCount;
		private set => _itemCount = value;
	}

	private long _itemsHandled;

	public long ItemsHandled
	{
		get => _itemsHandled;
		private set => _itemsHandled = value;
	}

	private string? _information;

	public string? Information
	{
		get => _information;
		private set => _information = value;
	}

	public DiffAndMergeProgress(long itemsHandled, long itemCount, bool isCompleted = false, string? information = null, bool hasError = false)
	{
		HasError = hasError;
		Information = information;
		IsCompleted = isCompleted;
		ItemCount = itemCount;
		ItemsHandled = itemsHandled;

		// This call must come after all the assignments above, because it reads IsCompleted,
		// ItemCount and ItemsHandled.
		Recalculate();
	}

	private void Recalculate()
	{
		// Completion takes priority over the counts: 3 handled of 10 with isCompleted true still
		// yields 1.
		if (IsCompleted)
		{
			CurrentProgress = 1;
			return;
		}

		// With no items counted, the result is 0 and no division by zero happens.
		if (ItemCount == 0)
		{
			CurrentProgress = 0;
			return;
		}

		// For example, 3 handled of 4 gives 0.75; nothing clamps the value, so handling more items
		// than counted gives more than 1.
		CurrentProgress = (double)ItemsHandled / ItemCount;
	}

	public override string ToString()
	{
		// The fraction is printed unscaled before the percent sign, so 0.75 appears as "0.75%".
		return string.Format("{0:0.###}% [{1}/{2}] Completed: {3} Information: {4}", CurrentProgress, ItemsHandled,
			ItemCount, IsCompleted, Information);
	}
}
