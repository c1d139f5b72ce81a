/*
 * Backs the license view with a bindable model. UpdateLicenseInfo copies a LicenseResponse into
 * properties, each setter raises PropertyChanged only on a real change, and the Allow flags decide
 * which license tab SelectedLicenseTab may switch to. The SetProductLogo overloads load product
 * logos. They search embedded resources in a given or calling assembly and then in this one,
 * convert the image to a frozen WPF bitmap and store it in ProductLogo. UpdateLicenseInfo does not
 * touch some properties, such as ClientHostId, Version, ProductLogo and the file, text and
 * floating Allow flags; these keep whatever the caller last set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace MelteBex.Components.Licensing.RLM.UI
{
	public class LicenseViewInfo : INotifyPropertyChanged
	{
		private string clientHostId;
		private ImageSource productLogo;
		private string productName;
		private string version;
		private bool isValid;
		private string type;
		private string endOfMaintenance;
		private string validUntil;
		private string hostId;
		private string customer;
		private string issuer;
		private string issued;
		private bool isFloating;
		private string floatingServer;
		/// <summary>
		/// Options starts as an empty string, and all Allow flags except AllowDemo start true, so
		/// SelectedLicenseTab accepts every tab before any flag changes.
		/// </summary>
		private string options = "";
		private bool allowLicenseFile = true;
		private bool allowPlaintext = true;
		private bool allowFloating = true;
		private bool allowRoaming = true;
		private bool isRoaming = true;
		private bool allowDemo;
		private bool requestOfflineAvailable;
		private bool returnOfflineAvailable;

		private int selectedLicenseTab;
		private int selectedMainTab;

		/// <summary>
		/// A null response throws NullReferenceException at the first assignment. Because each
		/// setter skips unchanged values, repeating an update with the same data raises no events.
		/// </summary>
		public void UpdateLicenseInfo(LicenseResponse response)
		{
			ProductName = response.ProductName;
			AllowRoaming = response.IsRoamingAvailable;
			AllowDemo = response.IsDemoAvailable;
			IsValid = response.IsLicenseValid;
			Type = response.LicenseType;
			EndOfMaintenance = response.EndOfMaintenance;
			// Only a positive DaysLeft sets ValidUntil: with 30 days left it becomes the local
			// long date 30 days after now; with zero or a negative count ValidUntil keeps its
			// previous text.
			if (response.DaysLeft > 0)
				ValidUntil = DateTime.Now.AddDays(response.DaysLeft).ToLongDateString();
			HostId = response.HostId;
			Customer = response.Customer;
			Issuer = response.Issuer;
			Issued = response.IssueDate;
			RequestOfflineAvailable = response.IsRequestOfflineAvailable;
			ReturnOfflineAvailable = response.IsReturnOfflineAvailable;
			IsFloating = response.IsFloating;
			IsRoaming = response.IsRoaming;
			FloatingServer = response.FloatingUrl;
			Options = response.Options;
		}

		public string ClientHostId
		{
			get => clientHostId;
			set
			{
				if (clientHostId == value)
					return;
				clientHostId = value;
				OnPropertyChanged();
			}
		}

		public ImageSource ProductLogo
		{
			get => productLogo;
			set
			{
				// Images are compared by reference, so a new but identical bitmap still raises
				// PropertyChanged.
				if (ReferenceEquals(productLogo, value))
					return;
				productLogo = value;
				OnPropertyChanged();
			}
		}

		public string ProductName
		{
			get => productName;
			set
			{
				if (productName == value)
					return;
				productName = value;
				OnPropertyChanged();
			}
		}

		public string Version
		{
			get => version;
			set
			{
				if (version == value)
					return;
				version = value;
				OnPropertyChanged();
			}
		}

		public bool IsValid
		{
			get => isValid;
			set
			{
				if (isValid == value)
					return;
				isValid = value;
				OnPropertyChanged();
			}
		}

		public string Type
		{
			get => type;
			set
			{
				if (type == value)
					return;
				type = value;
				OnPropertyChanged();
			}
		}

		public string EndOfMaintenance
		{
			get => endOfMaintenance;
			set
			{
				if (endOfMaintenance == value)
					return;
				endOfMaintenance = value;
				OnPropertyChanged();
			}
		}

		public string ValidUntil
		{
			get => validUntil;
			set
			{
				if (validUntil == value)
					return;
				validUntil = value;
				OnPropertyChanged();
			}
		}

		public string HostId
		{
			get => hostId;
			set
			{
				if (hostId == value)
					return;
				hostId = value;
				OnPropertyChanged();
			}
		}

		public string Customer
		{
			get => customer;
			set
			{
				if (customer == value)
					return;
				customer = value;
				OnPropertyChanged();
			}
		}

		public string Issuer
		{
			get => issuer;
			set
			{
				if (issuer == value)
					return;
				issuer = value;
				OnPropertyChanged();
			}
		}

		public string Issued
		{
			get => issued;
			set
			{
				if (issued == value)
					return;
				issued = value;
				OnPropertyChanged();
			}
		}

		public bool IsFloating
		{
			get => isFloating;
			set
			{
				if (isFloating == value)
					return;
				isFloating = value;
				OnPropertyChanged();
			}
		}


		public string FloatingServer
		{
			get => floatingServer;
			set
			{
				if (floatingServer == value)
					return;
				floatingServer = value;
				OnPropertyChanged();
			}
		}

		public bool AllowLicenseFile
		{
			get => allowLicenseFile;
			set
			{
				if (allowLicenseFile == value)
					return;
				allowLicenseFile = value;
				OnPropertyChanged();
			}
		}

		public bool AllowPlaintext
		{
			get => allowPlaintext;
			set
			{
				if (allowPlaintext == value)
					return;
				allowPlaintext = value;
				OnPropertyChanged();
			}
		}

		public bool AllowFloating
		{
			get => allowFloating;
			set
			{
				if (allowFloating == value)
					return;
				allowFloating = value;
				OnPropertyChanged();
			}
		}

		public bool AllowDemo
		{
			get => allowDemo;
			set
			{
				if (allowDemo == value)
					return;
				allowDemo = value;
				OnPropertyChanged();
			}
		}

		public bool AllowRoaming
		{
			get => allowRoaming;
			set
			{
				if (allowRoaming == value)
					return;
				allowRoaming = value;
				OnPropertyChanged();
			}
		}

		public bool IsRoaming
		{
			get => isRoaming;
			// The setter is private; within this class only UpdateLicenseInfo assigns it.
			private set
			{
				if (isRoaming == value)
					return;
				isRoaming = value;
				OnPropertyChanged();
			}
		}

		public string Options
		{
			get => options;
			set
			{
				if (options == value)
					return;
				options = value;
				OnPropertyChanged();
			}
		}

		public bool RequestOfflineAvailable
		{
			get => requestOfflineAvailable;
			set
			{
				if (requestOfflineAvailable == value)
					return;
				requestOfflineAvailable = value;
				OnPropertyChanged();
			}
		}

		public bool ReturnOfflineAvailable
		{
			get => returnOfflineAvailable;
			set
			{
				if (returnOfflineAvailable == value)
					return;
				returnOfflineAvailable = value;
				OnPropertyChanged();
			}
		}


		public int SelectedLicenseTab
		{
			get => selectedLicenseTab;
			set
			{
				if (selectedLicenseTab == value)
					return;
				// A tab whose Allow flag is false is refused without notice: with AllowFloating
				// false, setting 2 keeps the previous index and raises nothing. An index outside 0
				// to 2 throws ArgumentOutOfRangeException from the check.
				if (!IsSelectedLicenseTabAllowed(value))
					return;
				selectedLicenseTab = value;
				OnPropertyChanged();
			}
		}

		private bool IsSelectedLicenseTabAllowed(int newValue)
		{
			switch (newValue)
			{
				// Case labels must be constants; LicenseTab's const fields qualify, whereas
				// MainTab's properties could not be used here.
				case LicenseTab.File:
					return AllowLicenseFile;
				case LicenseTab.Text:
					return AllowPlaintext;
				case LicenseTab.Floating:
					return AllowFloating;
				default:
					throw new ArgumentOutOfRangeException(nameof(newValue), newValue,
						$"Unknown license tab: {newValue}");
			}
		}


		public int SelectedMainTab
		{
			get => selectedMainTab;
			set
			{
				if (selectedMainTab == value)
					return;
				selectedMainTab = value;
				OnPropertyChanged();
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;

		public static class MainTab
		{
			public static int LicenseInfo => 0;
			public static int ApplyLicense => 1;
		}

		public static class LicenseTab
		{
			public const int File = 0;
			public const int Text = 1;
			public const int Floating = 2;
		}

		protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			var handler = PropertyChanged;
			if (handler == null)
				return;
			handler(this, new PropertyChangedEventArgs(propertyName));
		}

		public void SetProductLogo(Assembly assembly, string embeddedResourceName)
		{
			// The supplied assembly is searched first and this library's assembly second; if
			// neither holds a matching resource, the logo stays unchanged.
			var img = GetEmbeddedImage(assembly, embeddedResourceName) ??
					  GetEmbeddedImage(Assembly.GetExecutingAssembly(), embeddedResourceName);
			if (img != null) SetProductLogo(img);
		}

		public void SetProductLogo(System.Drawing.Image img)
		{
			// new Bitmap copies img into a bitmap that ToBitmapSource encodes, and img itself is
			// not disposed here.
			ProductLogo = ToBitmapSource(new Bitmap(img));
		}

		public void SetProductLogo(string resourceUri)
		{
			// GetCallingAssembly returns the assembly of the method that called this overload, so
			// the caller's embedded resource is found before this library's.
			var img = GetEmbeddedImage(Assembly.GetCallingAssembly(), resourceUri) ??
					  GetEmbeddedImage(Assembly.GetExecutingAssembly(), resourceUri);
			if (img != null)
			{
				SetProductLogo(img);
				return;
			}

			// When no embedded resource matches, resourceUri is tried as an absolute URI, then
			// appended to the pack application URI, then as a path relative to the running
			// executable's folder. An attempt that throws falls through to the next, and if all
			// three throw, ProductLogo stays unchanged.
			try
			{
				ProductLogo = new BitmapImage(new Uri(resourceUri));
			}
			catch
			{
				try
				{
					ProductLogo = new BitmapImage(new Uri("pack://application:,,," + resourceUri));
				}
				catch
				{
					try
					{
						var p = Path.Combine(Path.GetDirectoryName(Environment.ProcessPath), resourceUri);
						ProductLogo = new BitmapImage(new Uri(new Uri(p).LocalPath));
					}
					catch
					{
						/* ignored */
					}
				}
			}
		}

		Image GetEmbeddedImage(Assembly assembly, string embeddedResourceName)
		{
			if (assembly == null) return null;
			// Matching ignores case: a name of logo.png finds a resource such as
			// App.Resources.Logo.png by suffix, and the first matching manifest name wins when
			// several end alike.
			var res = assembly.GetManifestResourceNames()
				.FirstOrDefault(x => x.ToLower().EndsWith(embeddedResourceName.ToLower()) || x.Equals(embeddedResourceName, StringComparison.CurrentCultureIgnoreCase));
			// Returns null when nothing matches, so the caller's ?? can try the next assembly.
			if (!String.IsNullOrEmpty(res)) return Image.FromStream(assembly.GetManifestResourceStream(res));
			return null;
		}

		private static BitmapSource ToBitmapSource(System.Drawing.Bitmap bmp)
		{
			using (var ms = new MemoryStream())
			{
				// Encoding as PNG keeps transparency; resetting Position to 0 lets the decoder
				// read from the start of the stream.
				bmp.Save(ms, ImageFormat.Png);
				ms.Position = 0;
				var bi = new BitmapImage();
				bi.BeginInit();
				// OnLoad decodes the whole stream during EndInit, so the bitmap stays valid after
				// the using block disposes the stream.
				bi.CacheOption = BitmapCacheOption.OnLoad;
				bi.StreamSource = ms;
				bi.EndInit();
				// Freezing makes the bitmap read-only and usable from threads other than the one
				// that created it.
				bi.Freeze();
				return bi;
			}
		}
	}
}
