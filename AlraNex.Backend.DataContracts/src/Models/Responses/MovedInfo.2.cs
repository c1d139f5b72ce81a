/*
 * Records where a moved element sat before and after the move, as two BranchInfo records.
 * BranchInfo.FromElement reads an IMyNamedElement's owner and ancestors to fill one record.
 */
using AlraNex.Backend.DataContracts.Models.ViewModels;
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.MyUml.BuiltInQueries;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using System.Linq;
using System.Runtime.Serialization;

namespace AlraNex.Backend.DataContracts.Models.Responses
{
    [DataContract]
    public class MovedInfo
    {
        [DataMember(Name = "source")]
        public BranchInfo Source { get; set; }
        [DataMember(Name = "target")]
        public BranchInfo Target { get; set; }

        /// <summary>
        /// Both ends start as empty BranchInfo objects, so callers can fill Source and Target
        /// without null checks.
        /// </summary>
        public MovedInfo()
        {
            Source = new BranchInfo();
            Target = new BranchInfo();

        }
    }
    
    [DataContract]
    public class BranchInfo
    {
        [DataMember(Name = "ownerGuid")]
        public string OwnerGuid { get; set; }
        [DataMember(Name = "ownerName")]
        public string OwnerName { get; set; }
        [DataMember(Name = "ancestors")]
        public string Ancestors { get; set; }


        public static BranchInfo FromElement(IMyNamedElement element)
        {
            // A missing owner yields empty strings rather than nulls, while a null element throws
            // on the Owner access.
            var vm = new BranchInfo()
            {
                OwnerGuid = element.Owner != null ? element.Owner.Guid : "",
                OwnerName = element.Owner != null ? element.Owner.Name : "",
                Ancestors = CalculateStringPath(element)
            };

            return vm;
        }
        
        /// <summary>
        /// Reverses the order GetAncestors returns before joining the names with dots, so ancestors
        /// A, B, C give "C.B.A" and no ancestors give an empty string.
        /// </summary>
        private static string CalculateStringPath(IMyNamedElement element)
        {
            return string.Join(".", element.GetAncestors().Reverse().Select(x => x.Name));
        }
    }
}
