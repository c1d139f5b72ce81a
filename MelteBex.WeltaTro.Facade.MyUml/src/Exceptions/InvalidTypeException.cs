/*
 * Reports a property value of the wrong type and chains the exception that caused it.
 */
using System;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Exceptions;

namespace MelteBex.WeltaTro.Facade.MyUml.Exceptions;

public class InvalidTypeException : BaseElementException
{
    /// <summary>
    /// Passes null as meta info, so only the identifier locates the element.
    /// </summary>
    public InvalidTypeException(string propertyName, string value, Type expectedType, Identifier guid, Exception innerException)
        : base(guid,
               null,
               $"The value ({value}) for property \"{propertyName}\" is invalid. Expected type is {expectedType.Name}:string.",
               innerException) { }
}
