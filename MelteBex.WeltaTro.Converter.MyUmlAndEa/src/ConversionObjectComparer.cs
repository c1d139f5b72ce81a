/*
 * Compares conversion objects by Identifier alone, so two wrappers for one element match; two
 * nulls are equal, and a null never equals a non-null.
 */
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion;
using System.Collections.Generic;

internal class ConversionObjectComparer : IEqualityComparer<IConversionObject>
{
    public bool Equals(IConversionObject x,
        IConversionObject y)
    {
        if (x == null || y == null)
        {
            return x == null && y == null;
        }
        return x.Identifier == y.Identifier;
    }
    public int GetHashCode(IConversionObject obj)
    {
        return obj.Identifier.GetHashCode();
    }
}
