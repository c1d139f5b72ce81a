/*
 * Reports a declared reference whose target element of the given type could not be resolved.
 */
using System;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Exceptions;


namespace MelteBex.WeltaTro.Facade.MyUml.Exceptions;

public class ReferenceNotResolvedException : BaseElementException
{
    /// <summary>
    /// The message names both the reference and type.Name.
    /// </summary>
    public ReferenceNotResolvedException(string referenceName, Identifier guid, MetaInfo metaInfo, Type type)
        : base(guid, metaInfo, $"Unable to resolve the with \"{referenceName}\" referenced element of type \"{type.Name}\" .") { }
}
