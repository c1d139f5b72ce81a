/*
 * Reports a property whose value does not match what is expected.
 */
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Exceptions;


namespace MelteBex.WeltaTro.Facade.MyUml.Exceptions;

public class InvalidPropertyValueException : BaseElementException
{
    /// <summary>
    /// Both value strings appear verbatim in the message, so a value of 5 gives "The value (5)".
    /// </summary>
    public InvalidPropertyValueException(string propertyName, string value, string expectedValue, Identifier guid, MetaInfo metaInfo)
        : base(guid, metaInfo, $"The value ({value}) for property \"{propertyName}\" is invalid. Expected value is {expectedValue}.") { }
}
