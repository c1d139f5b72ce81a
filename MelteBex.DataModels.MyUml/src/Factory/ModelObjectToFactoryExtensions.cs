/*
 * Lets a model object delete itself: it wraps the object in a one-element array, passes that to
 * its owning factory's DeleteModelObjects, and returns that call's string-to-bool pairs unchanged.
 */
using System.Collections.Generic;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;

namespace MelteBex.DataModels.MyUml.Factory
{
    public static class ModelObjectToFactoryExtensions
    {
        public static IEnumerable<KeyValuePair<string, bool>> Delete(this IModelObject modelObject)
        {
            return modelObject.OwningFactory.DeleteModelObjects(new[]{modelObject});
        }
    }
}
