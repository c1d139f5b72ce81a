/*
 * Public entry point that keeps the product data and two window options, then opens a new
 * AboutWindow bound to that data on each Show or ShowDialog call. Every constructor except the
 * last builds its IProductData through DataFactory and hands it to the one taking IProductData.
 * The options are read only when a window is created, so changing them affects windows opened
 * later.
 */
namespace MelteBex.Components.AboutBox
{
    using System.Drawing;
    using System.Reflection;
    using System.Windows;
    using MelteBex.Components.AboutBox.Contracts;

    public class AboutBox : IAboutBox
    {
        private IProductData _productData;
        private bool _topMost;
        private bool _showInTaskbar;
        

        public IProductData ProductData
        {
            get { return this._productData; }
            set { this._productData = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [top most].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [top most]; otherwise, <c>false</c>.
        /// </value>
        public bool TopMost
        {
            get { return this._topMost; }
            set { this._topMost = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [show in taskbar].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [show in taskbar]; otherwise, <c>false</c>.
        /// </value>
        public bool ShowInTaskbar
        {
            get { return this._showInTaskbar; }
            set { this._showInTaskbar = value; }
        }


        public AboutBox() : this(DataFactory.EmptyProduct())
        {
        }

        /// <summary>
        /// The (Image)null cast selects the FromAssembly overload taking an Image, since a bare
        /// null would also fit the string overload.
        /// </summary>
        public AboutBox(Assembly productAssembly) : this(DataFactory.FromAssembly(productAssembly, (Image)null))
        {
        }

        public AboutBox(Assembly productAssembly, string logo) : this(DataFactory.FromAssembly(productAssembly, logo))
        {
        }

        public AboutBox(Assembly productAssembly, Image logo) : this(DataFactory.FromAssembly(productAssembly, logo))
        {
        }

        public AboutBox(IProductData productData)
        {
            this.ProductData = productData;
        }

        public void Show()
        {
            // Show returns at once and leaves the window modeless. Each call creates a separate
            // window, so repeated calls open several.
            var mywindow = new MelteBex.Components.AboutBox.AboutWindow
            {
                DataContext = this.ProductData,
                Topmost = this.TopMost,
                ShowInTaskbar = this.ShowInTaskbar,
                ShowActivated = true
            };
            mywindow.Show();
        }

        public void ShowDialog()
        {
            var myWindow = new MelteBex.Components.AboutBox.AboutWindow
            {
                DataContext = this.ProductData,
                Topmost = this.TopMost,
                ShowInTaskbar = this.ShowInTaskbar,
                ShowActivated = true
            };
            // Blocks until the user closes the window.
            myWindow.ShowDialog();
        }
    }
}
