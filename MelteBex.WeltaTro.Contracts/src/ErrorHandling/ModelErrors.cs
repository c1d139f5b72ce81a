/*
 * Collects error instances, each pairing an Identifier with an IErrorInfo, for one model in a
 * concurrent dictionary used as a set. Adding an instance equal to one already stored changes
 * nothing. The queries first keep only errors at or above a minimum category. They then group the
 * result by exact error, by group label, by category or by identifier. The text methods render
 * those groupings, and enumeration yields every error of category Info or higher.
 */
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MelteBex.DataModels.WeltaTro.MetaData;

namespace MelteBex.WeltaTro.Contracts.ErrorHandling
{
	/// <summary>
    /// Contains every <see cref="ErrorInstance"/>  of one model.
    /// </summary>
    public class ModelErrors : IEnumerable<ErrorInstance>
    {
        /// <summary>
        /// Only the keys matter; the int value is always 0 and is never read.
        /// </summary>
        private ConcurrentDictionary<ErrorInstance,int> _data;

        /// <summary>
        /// Scans every key lazily, so the result reflects errors added before it is enumerated.
        /// </summary>
        public IEnumerable<IErrorInfo> this[Identifier identifier] => _data.Keys.Where(errorInstance => errorInstance.Identifier == identifier).Select(errorInstance => errorInstance.Error);

        public int Count => _data.Count;

        /// <summary>
        /// Initializes a new <see cref="ModelErrors"/>  instance.
        /// </summary>
        public ModelErrors()
        {
            _data = new ConcurrentDictionary<ErrorInstance, int>();
        }

        /// <summary>
        /// Neither source is changed; instances present in both end up once in the result.
        /// </summary>
        public ModelErrors CombineWith(ModelErrors modelErrors)
        {
            var combinedModelErrors = new ModelErrors();

            foreach (var errorInstance in _data.Keys)
            {
                combinedModelErrors.Add(errorInstance.Identifier,errorInstance.Error);
            }

            foreach (var errorInstance in modelErrors._data.Keys)
            {
                combinedModelErrors.Add(errorInstance.Identifier, errorInstance.Error);
            }

            return combinedModelErrors;
        }
        /// <summary>
        /// Adds an error to the instance of <see cref="ModelErrors"/> .
        /// </summary>
        public void Add(Identifier identifier, IErrorInfo errorInfo)
        {
	        // A null identifier is stored as Identifier.Empty, so the indexer and identifier
	        // grouping have one key for errors without a target.
	        if (identifier == null)
	        {
		        identifier = Identifier.Empty;
	        }
			// TryAdd returns false for a duplicate, and that result is ignored.
			_data.TryAdd(new ErrorInstance(identifier, errorInfo),0);
        }


        public IEnumerable<ErrorInstance> GetAllErrors(Category minimumCategory = Category.Info)
        {
	        return GetDataInsideCategory(minimumCategory);
        }
        public IEnumerable<IGrouping<ModelErrorGroupDescription, IGrouping<IErrorInfo, Identifier>>> GroupedByTypeAndExactError(Category minimumCategory = Category.Info)
        {
			var errorInfosGrouping = GroupedByExactError(minimumCategory);

			// A new label is built per exact-error group; value equality merges errors of the same
			// runtime type into one outer group.
			return errorInfosGrouping.GroupBy(exactErrorGroup => new ModelErrorGroupDescription(exactErrorGroup.Key));
		}

		public IEnumerable<IGrouping<IErrorInfo,Identifier>> GroupedByExactError(Category minimumCategory = Category.Info)
		{
	        var errorInfoWithoutContext = GetDataInsideCategory(minimumCategory);

	        // Groups by the error's own equality, collecting the identifiers each error occurred
	        // with.
	        return errorInfoWithoutContext.GroupBy(errorInstance => errorInstance.Error, errorInstance => errorInstance.Identifier);
        }

		public IEnumerable<IGrouping<Category,IGrouping<IErrorInfo,Identifier>>> GroupedByCategory(Category minimumCategory = Category.Info)
        {
	        var errorInfosGrouping = GroupedByExactError(minimumCategory);
	        
	        // The outer key is each exact error's Category.
	        return errorInfosGrouping.GroupBy(exactErrorGroup => exactErrorGroup.Key.Category);
        }

		public IEnumerable<IGrouping<Identifier, IErrorInfo>> GroupedByIdentifier(Category minimumCategory = Category.Info)
		{
			var errorInfoWithoutContext = GetDataInsideCategory(minimumCategory);

			return errorInfoWithoutContext.GroupBy(errorInstance => errorInstance.Identifier, errorInstance => errorInstance.Error);
		}

		public string GetReadableString()
		{
			StringBuilder newLineSeperatedAllErrorsText = new StringBuilder();
			// Output order follows the dictionary's enumeration, not insertion order.
			foreach (var modelError in this)
			{
				newLineSeperatedAllErrorsText.AppendLine(
					$"{modelError.Identifier}; {modelError.Error.Category}; {modelError.Error.ErrorMessage}; {modelError.Error.ErrorCode}; ");
			}

			return newLineSeperatedAllErrorsText.ToString();
		}

		public string ModelErrorGroupsToString(Category minimumCategory = Category.Info)
		{
			// Only an empty collection short-circuits; if every error is below the minimum, no
			// groups form and the builder still returns an empty string.
			if (Count == 0)
			{
				return "";
			}

			var modelErrorsGroups = this.GroupedByTypeAndExactError(minimumCategory);

			StringBuilder fullInformationOfCollectedErrors = new StringBuilder();

			foreach (var modelErrorGroup in modelErrorsGroups)
			{
				fullInformationOfCollectedErrors.AppendLine($"Group of {modelErrorGroup.Key.Header}: {modelErrorGroup.Key.Description}");
				foreach (var errorWithIdentifiers in modelErrorGroup)
				{
					fullInformationOfCollectedErrors.AppendLine($"   Error: {errorWithIdentifiers.Key.ErrorMessage} {errorWithIdentifiers.Key.Category} {errorWithIdentifiers.Key.ErrorCode} {errorWithIdentifiers.Key.AdditionalData}");
					// Identifiers are joined with ", " using their ToString.
					fullInformationOfCollectedErrors.AppendLine($"   Occurred with: {string.Join(", ", errorWithIdentifiers)}");
				}

				fullInformationOfCollectedErrors.AppendLine();
			}
			return fullInformationOfCollectedErrors.ToString();
		}
		
		private ModelErrorGroupDescription ToPropertyCategory(IErrorInfo errorInfo)
		{
			return new ModelErrorGroupDescription(errorInfo);
		}

		private IEnumerable<ErrorInstance> GetDataInsideCategory(Category minimumCategory)
		{
			// Compares enum values, so a minimum of Warning keeps Warning and any category with a
			// higher value.
			return _data.Keys.Where(errorInstance => errorInstance.Error.Category >= minimumCategory);
		}

		public IEnumerator<ErrorInstance> GetEnumerator()
		{
			// Uses the Info default, so foreach and GetReadableString skip categories below Info.
			return GetAllErrors().GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
    }
}
