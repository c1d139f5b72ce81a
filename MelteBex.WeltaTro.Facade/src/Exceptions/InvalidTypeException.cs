using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Exceptions;
using System;

namespace MelteBex.WeltaTro.Facade.Exceptions
{
	/// <summary>
	/// The given value for a specified property is invalid. The given value could not be parsed to the expected type.
	/// </summary>
	public class InvalidTypeException : BaseElementException
	{
		/// <summary>
		/// initialize an exception instance
		/// </summary>
		/// <param name="propertyName"></param>
		/// <param name="value"></param>
		/// <param name="expectedType"></param>
		/// <param name="guid"></param>
		/// <param name="innerException"></param>
		public InvalidTypeException(string propertyName, string value, Type expectedType, Identifier guid, Exception innerException)
			: base(guid, null, $"The value '{value}' of property '{propertyName}' is not valid! Expected type: {expectedType.Name}", innerException)
		{

		}
	}
}
