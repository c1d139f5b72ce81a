/*
 * Immutable snapshot of diff-and-merge progress: handled and total item counts, completion and
 * error flags, and an information text. The constructor stores every input and then derives
 * CurrentProgress once from them. The fraction therefore always matches the counts and flag the
 * snapshot was built with.
 */
namespace AlraNex.DiffAndMerge.DataContracts.Model
{
    public class DiffAndMergeProgress
    {
        private double _currentProgress;
        private bool _hasError;
        private bool _isCompleted;
        private long _itemCount;
        private long _itemsHandled;

        private string _information;

        public double CurrentProgress
        {
            get => _currentProgress;
	        private set => _currentProgress = value;
        }

        public bool HasError
        {
            get => _hasError;
	        private set => _hasError = value;
        }

        public bool IsCompleted
        {
            get => _isCompleted;
	        private set => _isCompleted = value;
        }

        public long ItemCount
        {
            get => _itemCount;
	        private set => _itemCount = value;
        }

        public long ItemsHandled
        {
            get => _itemsHandled;
	        private set => _itemsHandled = value;
        }

        public string Information
        {
            get => _information;
	        private set => _information = value;
        }

        public DiffAndMergeProgress(long itemsHandled, long itemCount, bool isCompleted, string information, bool hasError)
        {
            HasError = hasError;
            Information = information;
            IsCompleted = isCompleted;
            ItemCount = itemCount;
            ItemsHandled = itemsHandled;

            // Must run after the assignments above, because it reads IsCompleted, ItemCount and
            // ItemsHandled.
            UpdateCalculations();
        }

        private void UpdateCalculations()
        {
            // Completion overrides the counts, so a completed snapshot reports 1.0 even when
            // ItemsHandled is below ItemCount.
            if (IsCompleted)
            {
                CurrentProgress = 1.0;
                return;
            }

            // Avoids dividing by zero: with no known item count, progress is 0.
            if (ItemCount == 0)
            {
                CurrentProgress = 0.0;
                return;
            }

            // For example, 25 handled of 200 gives 0.125. Nothing clamps the result if
            // ItemsHandled exceeds ItemCount.
            CurrentProgress = (double) ItemsHandled / ItemCount;
        }

        public override string ToString()
        {
            // Prints the raw fraction with up to three decimals, so 0.125 shows as "0.125%" and a
            // completed snapshot as "1%".
            return $"{CurrentProgress:0.###}% [{ItemsHandled}/{ItemCount}] Completed: {IsCompleted} Information: {Information}";
        }
    }
}
