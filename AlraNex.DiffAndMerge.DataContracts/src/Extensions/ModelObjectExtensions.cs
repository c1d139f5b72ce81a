/*
 * Name and id helpers for model objects: GetSafeName gives a named element's name and an empty
 * string for anything else, and the Guid extension gives the identifier's Id, or null when the
 * object has no identifier.
 */
using AlraNex.DiffAndMerge.DataContracts.Properties;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.MyUml.Uml2.Actions;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using MelteBex.DataModels.MyUml.Uml2.Deployments;
using MelteBex.DataModels.MyUml.Uml2.Classes;

namespace AlraNex.DiffAndMerge.DataContracts.Extensions
{
    public static class ModelObjectExtensions
    {
        public static string GetSafeName(this IModelObject modelObject)
        {
            // A null object fails this type test too, so it also yields an empty string.
            if (modelObject is IMyNamedElement namedElement)
            {
                return namedElement.Name;
            }
            return string.Empty;
        }
    }
}

namespace MelteBex.DataModels.WeltaTro.MetaData
{
    /// <summary>
    /// Guid: the name callers use for the element's id (<see cref="IModelObject.Identifier"/>).
    /// </summary>
    public static class ModelObjectGuidExtension
    {
        extension(IModelObject modelObject)
        {
            public string Guid => modelObject.Identifier?.Id;
        }
    }
}
