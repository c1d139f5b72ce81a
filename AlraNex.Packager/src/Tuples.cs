/// <summary>
/// Two mutable value types that pair a float weight with a value; WeightedItem also adds an untyped
/// tag. Because they are structs, they are copied on assignment.
/// </summary>
struct WeightedValue<T0>
{
    internal float Weight { get; set; }

    internal T0 Value { get; set; }

    internal WeightedValue(float weight, T0 value)
    {
        Weight = weight;
        Value = value;
    }
}

struct WeightedItem<T0>
{
    internal float Weight { get; set; }

    internal T0 Value { get; set; }
    internal object Tag { get; set; }

    internal WeightedItem(float weight, T0 value, object tag)
    {
        Weight = weight;
        Value = value;
        Tag = tag;
    }
}
