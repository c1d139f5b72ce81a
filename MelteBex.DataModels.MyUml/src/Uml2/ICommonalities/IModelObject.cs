using System;
using MelteBex.DataModels.MyUml.Factory;
using MelteBex.DataModels.MyUml.ReflectionAttributes;

namespace MelteBex.DataModels.MyUml.Uml2.ICommonalities
{
    /// <summary>
    /// Base contract for every model object, identified by its guid.
    /// </summary>
    [ModelObject(true)]
    public interface IModelObject
    {
        /// <summary>
        /// The Guid of the type of this corresponding ModelObject.
        /// </summary>
        string Guid { get; }

        /// <summary>
        /// Factory that owns this object and resolves its guid-based lookups, imports and
        /// deletions.
        /// </summary>
        IFactory OwningFactory { get; }
    }
}
