using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Exceptions;

namespace MelteBex.WeltaTro.Facade.Exceptions
{
	/// <summary>
	/// The given value for a specified property does not match the property' expected value.
	/// </summary>
	public class InvalidPropertyValueException : BaseElementException
	{
		/// <summary>
		/// initialize an exception instance
		/// </summary>
		/// <param name="propertyName"></param>
		/// <param name="value"></param>
		/// <param name="expectedValue"></param>
		/// <param name="guid"></param>
		/// <param name="metaInfo"></param>
		public InvalidPropertyValueException(string propertyName, string value, string expectedValue, Identifier guid, MetaInfo metaInfo)
			: base(guid, metaInfo, $"The value '{value}' of property '{propertyName}' is not valid! Expected value: {expectedValue}")
		{

		}
	}
}
