/*
 * Builds a flat description of where a model element sits: its owner's identifier, its owner's
 * name and the names of its ancestors joined by dots. FromElement accepts only elements that are
 * IMyUmlElement and throws for any other kind. A missing owner or identifier becomes an empty
 * string rather than null.
 */
using AlraNex.DiffAndMerge.DataContracts.Extensions;
using AlraNex.DiffAndMerge.DataContracts.Exceptions;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.WeltaTro.MetaData.BuiltInQueries;
using System.Linq;

namespace AlraNex.Backend.DataContracts.Models.Responses
{
    public class BranchInfo
    {
        public string OwnerGuid { get; set; }
        public string OwnerName { get; set; }
        public string Ancestors { get; set; }

        public static BranchInfo FromElement(IModelObject element)
        {
            if (element is not IMyUmlElement myUmlElement)
            {
                throw new NeedsSysml2ImplementationException($"{nameof(BranchInfo)} method {nameof(FromElement)} needs SysMl2 implementation");
            }
            return new BranchInfo
            {
                OwnerGuid = myUmlElement.Owner?.Identifier?.Id ?? "",
                OwnerName = myUmlElement.Owner?.GetSafeName() ?? "",
                Ancestors = GetAncestorsAsDotSeparatedNameList(myUmlElement)
            };
        }

        private static string GetAncestorsAsDotSeparatedNameList(IModelObject element)
        {
            var ancestors = element.GetAncestors();

            // Reverses the order that GetAncestors returns before joining, so [A, B, C] becomes
            // "C.B.A". A null name adds an empty segment, so [A, null, C] gives "C..A".
            return string.Join('.', ancestors.Reverse().Select(x => x.GetSafeName() ?? string.Empty));
        }
    }
}
