/*
 * Supplies display values for an element from its ChangeVm parameter. A diagram shows its DiffName
 * and any other element shows its DisplayName.
 */
using AlraNex.Backend.DataContracts.Models.ViewModels;
using Microsoft.AspNetCore.Components;

namespace AlraNex.Blazor.Components
{
    public partial class Element
    {
        [Parameter] public IChangeVm ChangeVm { get; set; }

        public string DisplayName
        {
            get
            {
                if (ChangeVm.IsDiagram)
                    return ChangeVm.DiffName;

                return ChangeVm.DisplayName;
            }
        }
        /// <summary>
        /// HasIcon checks IconPath, not IconClass. A null ChangeVm gives false here, and IconClass
        /// below gives an empty string.
        /// </summary>
        public bool HasIcon { get => !string.IsNullOrWhiteSpace(ChangeVm?.IconPath); }
        public string IconClass
        {
            get
            {
                if (string.IsNullOrWhiteSpace(ChangeVm?.IconClass))
                    return "";

                return ChangeVm.IconClass;
            }
        }
    }
}
