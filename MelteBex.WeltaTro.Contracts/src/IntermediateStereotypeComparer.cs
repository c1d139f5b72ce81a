/*
 * Orders intermediate tags ordinally by Name and breaks ties with Id, so tags with equal names
 * still sort deterministically; Default is one shared instance.
 */
using System.Collections;
using System.Collections.Generic;

namespace MelteBex.WeltaTro.Contracts;
internal class IntermediateStereotypeComparer: IComparer<IIntermediateTag>
{
    public static IntermediateStereotypeComparer Default { get; } = new IntermediateStereotypeComparer();
    public int Compare(IIntermediateTag x, IIntermediateTag y)
    {
        int result = string.CompareOrdinal(x.Name, y.Name);
        if (result == 0)
        {
            result = string.CompareOrdinal(x.Id, y.Id);
        }

        return result;
    }
}
