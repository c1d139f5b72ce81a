using AlraNex.DiffAndMerge.DataContracts.Model;

namespace AlraNex.Backend.DataContracts.Models.ViewModels
{
    /// <summary>
    /// Property of an element
    /// </summary>
    public interface IPropertyVm
    {
        /// <summary>
        /// The id of the property
        /// </summary>
        PropertyIdentifier Id { get; }

        /// <summary>
        /// The name of the property
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// The value of the property according to the diff version (branch a or b)
        /// </summary>
        string Value { get; set; }

        /// <summary>
        /// The value of the property according to the base version
        /// </summary>
        string BaseValue { get; set; }

        /// <summary>
        /// If the property is set
        /// </summary>
        bool IsSet { get; }
    }
}
