using System.Collections.Generic;

/// <summary>
/// A list holding exactly the one element it is created with.
/// </summary>
internal sealed class SingleElementList<T> : List<T>
{
    internal SingleElementList(T element) : base(1)
    {
        Add(element);
    }
}

/// <summary>
/// Wraps a value so that it is serialized as the object { "Value": ... }.
/// </summary>
internal sealed class ValueBox<T>
{
    internal ValueBox(T value)
    {
        Value = value;
    }

    public T Value { get; }
}
