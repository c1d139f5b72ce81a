/*
 * Reports that an object named by a reference is absent from the facade, and attaches the given
 * identifier and meta info.
 */
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Exceptions;


namespace MelteBex.WeltaTro.Facade.MyUml.Exceptions;

public class ReferencedObjectNotFoundException : BaseElementException
{
    public ReferencedObjectNotFoundException(string referenceName, Identifier guid, MetaInfo metaInfo)
        : base(guid, metaInfo, $"A referenced object (={referenceName}) is not found in the facade.") { }
}
