/*
 * Keeps Result in step with RibbonCategory by writing the enum member's name on every set, so
 * Design gives "Design". None is mapped to an empty string instead of "None". A later direct write
 * to Result is not reflected back into the category.
 */
namespace MelteBex.Components.EAAddinFramework.Contracts {
    public class RibbonCategoryResultEventArgs : RibbonCategoryEventArgs {
        private Categories _ribbonCat;
        public string Result { get; set; }

        public override Categories RibbonCategory
        {
            get => _ribbonCat; set
            {
	            _ribbonCat = value;
                Result = value.ToString();
                if (value == Categories.None)
                {
                    Result = string.Empty;
                }
            }
        }
    }
}
