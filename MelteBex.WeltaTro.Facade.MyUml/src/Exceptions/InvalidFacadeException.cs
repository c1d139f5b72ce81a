/*
 * Reports that an element's facade is invalid, using a fixed message with the element's identifier
 * and meta info.
 */
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Exceptions;

namespace MelteBex.WeltaTro.Facade.MyUml.Exceptions;

public class InvalidFacadeException : BaseElementException
{
    public InvalidFacadeException(Identifier guid, MetaInfo metaInfo)
        : base(guid, metaInfo, "The facade for the element is not valid.") { }
}
