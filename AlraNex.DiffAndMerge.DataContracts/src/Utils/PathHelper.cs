/*
 * Builds slash-separated paths for a model element. Each path starts with '/', and a null element
 * gives an empty string. GetPath maps the element's ancestors with a selector the caller supplies.
 * The name and guid paths walk the owner chain of the model's filtered view through GetGuidPaths
 * and reverse it so the outermost owner comes first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.MyUml.BuiltInQueries;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Contracts;
namespace AlraNex.DiffAndMerge.DataContracts.Utils
{
    public static class PathHelper
    {
        public static string GetPath(IMyNamedElement element, Func<IMyNamedElement, string> selectorFunc)
        {
            if (element != null)
            {

                // Example: if the sequence maps to "C", "B", "A", reversing it gives "/A/B/C".
                var path = string.Join("/", element.GetAncestorsAndSelf().Select(selectorFunc).Reverse());
                return '/' + path;
            }
            return "";

        }

        public static string GetNamePath(IMyNamedElement element, ModelData modelData)
        {
           
            if (element == null)
            {
                return "";
            }

           

            var path = string.Join("/", GetGuidPaths(element.Guid, modelData).Reverse().Select(x =>
            {
                IMyNamedElement namedElement = element.OwningFactory.GetModelObjectByGuid(x.Id) as IMyNamedElement;
                if (namedElement != null)
                {
                    return namedElement.Name;
                }
                // An id that resolves to no named element keeps its place as an empty segment, so
                // the path shows '//' there.
                return "";
            })) ;
            return '/' + path;
        }

        public static string GetGuidPath(IMyNamedElement element, ModelData modelData)
        {
            if (element == null)
            {
                return "";
            }

            var path = string.Join("/", GetGuidPaths(element.Guid,  modelData).Reverse());
            return '/' + path;
        }

        private static IEnumerable<Identifier> GetGuidPaths(Identifier guid, ModelData modelData)
        {
            // Yields the starting guid first, then each owner until GetOwner returns null. The
            // walk is lazy, so it runs during the Join.
            while (guid != null)
            {
                yield return guid;
                guid = modelData.FilteredView.GetOwner(guid);
            }
        }
    }
}
