/*
 * Contract for objects with tagged values, exposed both as a settable list and as a read-only
 * enumerable Tags.
 */
using System.Collections.Generic;

namespace MelteBex.Components.EAAddinFramework.v202503.Contracts.Types
{
    public interface ITaggedObject : IEABaseObj, IEAIdObj, ITypedObject, IIdentifiableObj
    {
        IList<TaggedValue> TaggedValues { get; set; }
        IEnumerable<TaggedValue> Tags { get; }
    }
}
