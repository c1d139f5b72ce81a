/*
 * Reports an optional element that could not be resolved.
 */
using System;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Exceptions;

namespace MelteBex.WeltaTro.Facade.MyUml.Exceptions;

public class ElementNotResolvedException : BaseElementException
{
    /// <summary>
    /// Only type.Name, without its namespace, appears in the message text.
    /// </summary>
    public ElementNotResolvedException(Identifier guid, MetaInfo metaInfo, Type type)
        : base(guid, metaInfo, $"Unable to resolve the optional element - \"{type.Name}\" Element.") { }
}
