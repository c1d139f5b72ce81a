/*
 * Defines the data and view contracts of an about box, and a factory that fills the product data
 * from an assembly's attributes. The factory can add a logo given either as an image or as a
 * string. It returns the view model as IProductData, so callers see only the contract.
 */
namespace MelteBex.Components.AboutBox.Contracts
{
    using System.Drawing;
    using System.Reflection;
    using MelteBex.Components.AboutBox.Plugin;

    /// <summary>
    /// Texts the about box shows for a product or a component.
    /// </summary>
    public interface IAssemblyInfo
    {
        string Details { get; set; }
        string Author { get; set; }
        string Version { get; set; }
        string ProductName { get; set; }
        string ProductVersion { get; set; }
    }

    /// <summary>
    /// The product the about box describes, with its logo.
    /// </summary>
    public interface IProductData : IAssemblyInfo
    {
        Assembly ProductAssembly { get; set; }
        System.Windows.Media.ImageSource ProductLogo { get; set; }
        IAssemblyInfo AssemblyInfo { get; set; }
    }

    public interface IAboutBox
    {
        IProductData ProductData { get; set; }
        void Show();
        void ShowDialog();
    }

    /// <summary>
    /// Builds the product data from an assembly's attributes (as AssemblyInfoWrapper reads them).
    /// </summary>
    public static class DataFactory
    {
        /// <summary>
        /// Returns a fresh view model with no fields set.
        /// </summary>
        public static IProductData EmptyProduct() => new ProductInfoViewModel();

        /// <summary>
        /// Passing a literal null as the logo matches both this overload and the string one, so the
        /// call does not compile. A typed null variable selects one overload and leaves the logo
        /// unset.
        /// </summary>
        public static IProductData FromAssembly(Assembly productAssembly, Image logo)
        {
            var product = FromAssembly(productAssembly);
            if (logo != null)
            {
                product.SetProductLogo(logo);
            }
            return product;
        }

        public static IProductData FromAssembly(Assembly productAssembly, string logo)
        {
            var product = FromAssembly(productAssembly);
            if (!string.IsNullOrEmpty(logo))
            {
                product.SetProductLogo(logo);
            }
            return product;
        }

        /// <summary>
        /// Returns the concrete view model rather than the interface, so the public overloads can
        /// call SetProductLogo before handing it out. Author comes from the company attribute,
        /// Details from the description and ProductName from the title; AssemblyInfo is left unset.
        /// </summary>
        private static ProductInfoViewModel FromAssembly(Assembly productAssembly)
        {
            var info = new AssemblyInfoWrapper(productAssembly);
            return new ProductInfoViewModel
            {
                ProductAssembly = productAssembly,
                Author = info.Company,
                ProductVersion = info.ProductVersion,
                Details = info.Description,
                ProductName = info.Title,
                Version = info.Version.ToString(),
            };
        }
    }
}
