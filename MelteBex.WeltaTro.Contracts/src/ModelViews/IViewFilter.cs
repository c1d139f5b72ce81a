using MelteBex.DataModels.WeltaTro.MetaData;

namespace MelteBex.WeltaTro.Contracts.ModelViews
{
    /// <summary>
    /// A view filter definition
    /// </summary>
    public interface IViewFilter
    {
        /// <summary>
        /// Filters the specified element.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="view">The view.</param>
        /// <returns></returns>
        Identifier Filter(Identifier id, IModelView view);
        /// <summary>
        /// Filters the specified intermediate object.
        /// </summary>
        /// <param name="o">The o.</param>
        /// <param name="view">The view.</param>
        /// <returns></returns>
        IIntermediateObject Filter(IIntermediateObject o, IModelView view);

        /// <summary>
        /// Filters the specified reference.
        /// </summary>
        /// <param name="reference">The reference.</param>
        /// <param name="view">The view.</param>
        /// <returns></returns>
        IntermediateReference Filter(IntermediateReference reference, IModelView view);
    }
}
