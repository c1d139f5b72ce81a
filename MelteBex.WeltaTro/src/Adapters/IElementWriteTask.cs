using System.Collections.Generic;
using MelteBex.WeltaTro.Contracts;

namespace MelteBex.WeltaTro.Adapters
{
    /// <summary>
    /// A write task carrying a whole intermediate object.
    /// </summary>
    public interface IElementWriteTask : IWriteTask
    {
        IIntermediateObject IntermediateObject { get; }
    }

    /// <summary>
    /// A write task carrying only some properties of an object.
    /// </summary>
    public interface IPropertyWriteTask : IWriteTask
    {
        IEnumerable<IntermediateProperty> IntermediateProperties { get; }
    }
}
