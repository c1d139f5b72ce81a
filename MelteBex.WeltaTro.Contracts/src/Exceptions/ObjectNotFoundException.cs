/*
 * Element exception whose fixed message reports a referenced object absent during
 * IIntermediateObject.InitializeReferences().
 */
using MelteBex.DataModels.WeltaTro.MetaData;

namespace MelteBex.WeltaTro.Contracts.Exceptions
{
    public class ObjectNotFoundException : BaseElementException
    {
        public ObjectNotFoundException(Identifier guid, MetaInfo metaInfo)
            : base(guid, metaInfo, $"Referenced object does not exist during {nameof(IIntermediateObject)}.InitializeReferences()") { }
    }
}
