/*
 * Value property that adds a namespace string and a default value string.
 */
namespace MelteBex.DataModels.MyUml.MetaData.Definitions
{
    public interface IValuePropertyDefinition : IBasePropertyDefinition
    {
        string Namespace { get; }
        string Default { get; }
    }
}
