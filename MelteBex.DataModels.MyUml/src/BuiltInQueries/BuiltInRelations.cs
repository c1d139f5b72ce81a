using MelteBex.DataModels.MyUml.Constants;

namespace MelteBex.DataModels.MyUml.BuiltInRelations
{
    /// <summary>Reference names of the interaction elements.</summary>
    public static class InteractionsRelations
    {
        public const string IM_MAXINT = nameof(MyUmlReference.MaxInt);
        public const string IM_MININT = nameof(MyUmlReference.MinInt);
    }

    /// <summary>Reference names common to all elements.</summary>
    public static class ElementsRelations
    {
        public const string IM_OWNER = nameof(MyUmlReference.Owner);
    }
}
