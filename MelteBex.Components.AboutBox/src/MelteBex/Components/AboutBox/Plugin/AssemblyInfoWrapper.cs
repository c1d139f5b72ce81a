namespace MelteBex.Components.AboutBox.Plugin
{
    using System.Linq;
    using System.Reflection;

	/// <summary>
	/// Wrap System.Reflection.AssemblyInfo so it can be mocked for testing.
	/// Please extend this class by wrapping more of the properties as required.
	/// </summary>
	public class AssemblyInfoWrapper
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="AssemblyInfoWrapper" /> class.
		/// </summary>
		/// <param name="asm">The wrapped assembly information.</param>
		public AssemblyInfoWrapper(Assembly asm)
		{
			// Each attribute that is not defined on the assembly leaves its field null instead of
			// throwing.
			this.title = asm.IsDefined(typeof(AssemblyTitleAttribute))
				? asm.GetCustomAttribute<AssemblyTitleAttribute>().Title
				: null;
			this.description = asm.IsDefined(typeof(AssemblyDescriptionAttribute))
				? asm.GetCustomAttribute<AssemblyDescriptionAttribute>().Description
				: null;
			this.product = asm.IsDefined(typeof(AssemblyProductAttribute))
				? asm.GetCustomAttribute<AssemblyProductAttribute>().Product
				: null;
			this.copyright = asm.IsDefined(typeof(AssemblyCopyrightAttribute))
				? asm.GetCustomAttribute<AssemblyCopyrightAttribute>().Copyright
				: null;
			this.company = asm.IsDefined(typeof(AssemblyCompanyAttribute))
				? asm.GetCustomAttribute<AssemblyCompanyAttribute>().Company
				: null;
			// The version must be set before this point, because the fallback below reads it
			// through the Version property.
			this.version = asm.GetName().Version;

			// Only the first InformationalVersion attribute is used, if there is one.
			string informationalVersion = asm.GetCustomAttributes<AssemblyInformationalVersionAttribute>()
				.Select(x => x.InformationalVersion)
				.FirstOrDefault();
			if (informationalVersion == null)
			{
				informationalVersion = Version.ToString();
			}

			if (informationalVersion.Contains(" "))
			{
				// Anything after the first space is cut off, so "1.5 RC 1" becomes "1.5". The
				// space check runs before the '+' check.
				this.productVersion = informationalVersion.Split(' ')[0];
			}
			else if (informationalVersion.Contains("+"))
			{
				// Build metadata after '+' is dropped, so "2.1.0+abc123" becomes "2.1.0".
				this.productVersion = informationalVersion.Split('+')[0];
			}
			else
			{
				this.productVersion = informationalVersion;
			}
		}

		/// <summary>
		/// Gets the title property from the AssemblyTitle attribute.
		/// </summary>
		public string Title
		{
			get
			{
				return this.title;
			}
		}

		/// <summary>
		/// Gets the assembly version.
		/// </summary>
		public System.Version Version
		{
			get
			{
				return this.version;
			}
		}

		/// <summary>
		/// Gets the description property from the AssemblyDescription attribute.
		/// </summary>
		public string Description
		{
			get
			{
				return this.description;
			}
		}

		/// <summary>
		/// Gets the product information from the AssemblyProduct attribute.
		/// </summary>
		public string Product
		{
			get
			{
				return this.product;
			}
		}

		/// <summary>
		/// Gets the copyright information from the AssemblyCopyright attribute.
		/// </summary>
		public string Copyright
		{
			get
			{
				return this.copyright;
			}
		}

		/// <summary>
		/// Gets the company information from the AssemblyCompany attribute.
		/// </summary>
		public string Company
		{
			get
			{
				return this.company;
			}
		}

		/// <summary>
		/// Gets the product version information from AssemblyInformationalVersion attribute.
		/// </summary>
		public string ProductVersion
		{
			get
			{
				return this.productVersion;
			}
		}

		/// <summary>The assembly title.</summary>
		private readonly string title;

		/// <summary>
		/// The assembly version.
		/// </summary>
		private readonly System.Version version;

		/// <summary>The assembly description.</summary>
		private readonly string description;

		/// <summary>The assembly product.</summary>
		private readonly string product;

		/// <summary>The assembly copyright.</summary>
		private readonly string copyright;

		/// <summary>The assembly company.</summary>
		private readonly string company;

		/// <summary>The assembly product version.</summary>
		private readonly string productVersion;
	}
}
