/*
 * Extends the assembly view model with the product assembly, a logo image and a nested
 * assembly-info object, so one instance can serve as the about window's data. The logo is either
 * taken from a System.Drawing image or found by name among the manifest resources of the product
 * or owning assembly, then of the executing assembly. For the string overload, the search then
 * tries an absolute URI, a pack URI and a file beside the executing assembly. Every image found is
 * converted to a frozen WPF BitmapSource before being stored in ProductLogo, whose setter notifies
 * bindings.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using MelteBex.Components.AboutBox.Contracts;

class ProductInfoViewModel : AssemblyInfoViewModel, IProductData
{
    private Assembly _productAssembly;

    private bool _showMelteBexButtonIcon = true;

    private ImageSource _productLogo;

    /// <summary>
    /// Starts as a parameterless AssemblyInfoViewModel, which outside a designer holds only null
    /// values until it is replaced.
    /// </summary>
    private IAssemblyInfo _companyInfo = new AssemblyInfoViewModel();

    /// <summary>
    /// Setting the assembly raises no change event. The value matters only to later
    /// SetProductLogo(string) calls.
    /// </summary>
    public Assembly ProductAssembly
    {
        get { return this._productAssembly; }
        set { this._productAssembly = value; }
    }

    public bool ShowMelteBexButtonIcon
    {
        get { return this._showMelteBexButtonIcon; }
        set
        {
            if (this._showMelteBexButtonIcon == value)
            {
                return;
            }

            this._showMelteBexButtonIcon = value;
            this.OnPropertyChanged("ShowMelteBexButtonIcon");
        }
    }

    public ImageSource ProductLogo
    {
        get { return this._productLogo; }
        set
        {
            if (this._productLogo == value)
            {
                return;
            }

            this._productLogo = value;
            this.OnPropertyChanged("ProductLogo");
        }
    }

    public IAssemblyInfo AssemblyInfo
    {
        get { return this._companyInfo; }
        set
        {
            if (this._companyInfo == value)
            {
                return;
            }

            this._companyInfo = value;
            // The event names "AssemblyInfo", so a binding to AssemblyInfo is
            // told of this change.
            this.OnPropertyChanged("AssemblyInfo");
        }
    }


    /// <summary>
    /// If neither assembly holds a matching resource, ProductLogo is left as it was.
    /// </summary>
    public void SetProductLogo(Assembly owningAssembly, string logoFile)
    {
        var image = FindLogoInAssembly(owningAssembly, logoFile);
        if (image == null)
        {
            image = FindLogoInAssembly(Assembly.GetExecutingAssembly(), logoFile);
        }
        if (image != null)
        {
            this.SetProductLogo(image);
        }
    }

    public void SetProductLogo(System.Drawing.Image logo)
    {
        // Copies the image into a new Bitmap before converting it.
        this.ProductLogo = ImageToBitmapSource(new System.Drawing.Bitmap(logo));
    }

    public void SetProductLogo(string logoUri)
    {
        var image = FindLogoInAssembly(this.ProductAssembly, logoUri);
        if (image == null)
        {
            image = FindLogoInAssembly(Assembly.GetExecutingAssembly(), logoUri);
        }
        if (image != null)
        {
            this.SetProductLogo(image);
            return;
        }

        // Each later attempt runs only when the one before it throws, and if all fail, ProductLogo
        // stays unchanged. A relative name such as logo.png makes the Uri constructor throw, which
        // moves on to the next attempt.
        try
        {
            this.ProductLogo = new BitmapImage(new Uri(logoUri));
            return;
        }
        catch (Exception)
        {
            //if it still fails: try it with a leading "pack://"
            try
            {
                this.ProductLogo = new BitmapImage(new Uri(@"pack://" + logoUri));
            }
            catch (Exception)
            {
                // if logoUri is just a filename, try making it an absolute path
                // with directory of the executing file, then finally return.
                try
                {
                    // Path.Combine returns logoUri itself when it is already rooted.
                    var imgUri = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), logoUri);
                    var dataPath = new Uri(imgUri).LocalPath;
                    this.ProductLogo = new BitmapImage(new Uri(dataPath));
                }
                catch (Exception)
                {
                }
            }
        }
    }

    private static System.Drawing.Image FindLogoInAssembly(Assembly owningAssembly, string logoFile)
    {
        if (owningAssembly != null && owningAssembly != null)
        {
            // Matches the end of the name case-insensitively, so logo.png finds
            // App.Resources.Logo.png. The first match in resource order wins.
            var resourceName = owningAssembly.GetManifestResourceNames().FirstOrDefault(r =>
            {
                return r.ToLower().EndsWith(logoFile.ToLower()) || r.Equals(logoFile, StringComparison.CurrentCultureIgnoreCase);
            });

            if (!string.IsNullOrEmpty(resourceName))
            {
                return System.Drawing.Image.FromStream(
                    owningAssembly.GetManifestResourceStream(resourceName));
            }
        }

        return null;
    }

    /// <summary>Converts an Image into a BitmapSource</summary>
    /// <param name="logo">The Image that is to be converted.</param>
    /// <returns>A BitmapSource of the image.</returns>
    private static BitmapSource ImageToBitmapSource(System.Drawing.Bitmap logo)
    {
        using (var memoryStream = new MemoryStream())
        {
            // Encodes the image as PNG, then rewinds the stream, since otherwise the decoder would
            // start reading at its end.
            logo.Save(memoryStream, System.Drawing.Imaging.ImageFormat.Png);
            memoryStream.Position = 0;
            var bitmapImage = new BitmapImage();
            bitmapImage.BeginInit();
            // OnLoad reads all pixels during EndInit, so the stream can be disposed when the using
            // block ends. Freeze makes the image read-only and usable from other threads.
            bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
            bitmapImage.StreamSource = memoryStream;
            bitmapImage.EndInit();
            bitmapImage.Freeze();
            return bitmapImage;
        }
    }
}
