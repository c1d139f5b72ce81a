/*
 * Reports that a reference name is not defined for the element given by the identifier and meta
 * info.
 */
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Exceptions;

namespace MelteBex.WeltaTro.Facade.MyUml.Exceptions;

public class ReferenceNotFoundException : BaseElementException
{
    public ReferenceNotFoundException(string referenceName, Identifier guid, MetaInfo metaInfo)
        : base(guid, metaInfo, $"The reference=\"{referenceName}\" is not defined for this element.") { }
}
