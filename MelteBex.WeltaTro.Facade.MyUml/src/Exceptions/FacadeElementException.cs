/*
 * Wraps a caller-supplied message with an element's identifier and meta info, and can also chain
 * the exception that caused it.
 */
using System;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Exceptions;

namespace MelteBex.WeltaTro.Facade.MyUml.Exceptions;

public class FacadeElementException : BaseElementException
{
    public FacadeElementException(string message, Identifier guid, MetaInfo metaInfo)
        : base(guid, metaInfo, message) { }

    /// <summary>
    /// Keeps the underlying failure as the inner exception.
    /// </summary>
    public FacadeElementException(string message, Identifier guid, MetaInfo metaInfo, Exception innerException)
        : base(guid, metaInfo, message, innerException) { }
}
