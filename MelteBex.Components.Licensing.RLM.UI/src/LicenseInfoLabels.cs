/*
 * Holds the caption strings for the license user interface, one property per label, and raises
 * PropertyChanged whenever a caption is replaced so data-bound controls refresh their text. The
 * constructor assigns English defaults through the public setters, so every caption starts
 * non-null. Callers can then overwrite any caption, for example to localize it. Every setter
 * follows the same steps: compare with the current text, store the new text, and notify through
 * OnPropertyChanged, which receives the property name from the compiler.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace MelteBex.Components.Licensing.RLM.UI
{
	/// <summary>
	/// Captions do not depend on each other, so properties can be set in any order and any number
	/// of times.
	/// </summary>
	public class LicenseInfoLabels : INotifyPropertyChanged
	{
		/// <summary>
		/// Backing fields for the captions; each is null only until the constructor assigns its
		/// default.
		/// </summary>
		private string clientHostId;
		private string roamingCheckOut;
		private string roamingCheckIn;
		private string plainTextTab;
		private string fileTab;
		private string applyBtn;
		private string licenseSource;
		private string floatingTab;
		private string testBtn;
		private string applyLicenseTab;
		private string activeTab;
		private string isValid;
		private string type;
		private string endOfMaintenance;
		private string validUntil;
		private string hostId;
		private string customer;
		private string issuer;
		private string issued;
		private string floatingServer;
		private string startDemo;
		private string startDemoButton;
		private string options;

		/// <summary>
		/// Defaults go through the setters, but no event is observed here because no handler can
		/// subscribe before construction finishes, so OnPropertyChanged returns early.
		/// </summary>
		public LicenseInfoLabels()
		{
			FileTab = "File based License";
			PlainTextTab = "Plain text License";
			ApplyBtn = "Apply License";
			ActiveTab = "Active License";
			ApplyLicenseTab = "Apply License";
			FloatingTab = "Floating Server";
			TestBtn = "Test String";
			LicenseSource = "License Source";
			IsValid = "Is Valid";
			Type = "License Type";
			EndOfMaintenance = "End of Maintenance";
			ValidUntil = "Valid until";
			HostId = "License Host ID";
			Customer = "Issuer";
			Issuer = "Issuer";
			Issued = "Licensee";
			FloatingServer = "Floating Server";
			StartDemoButton = "Start Demo";
			StartDemo = "Start Demo?";
			RoamingCheckOut = "Check out (Roaming)";
			RoamingCheckIn = "Check in (Roaming)";
			Options = "Options";
			ClientHostId = "Client Host ID";
		}

		/// <summary>
		/// Every caption property repeats this setter shape; a new caption should copy it so
		/// bindings keep receiving notifications.
		/// </summary>
		public string ClientHostId
		{
			get => clientHostId;
			set
			{
				// String equality compares by value, so assigning the same text again raises no
				// event and bound controls are not refreshed needlessly; assigning null to a null
				// caption also does nothing.
				if (clientHostId == value)
					return;
				clientHostId = value;
				OnPropertyChanged();
			}
		}

		public string RoamingCheckOut
		{
			get => roamingCheckOut;
			set
			{
				if (roamingCheckOut == value)
					return;
				roamingCheckOut = value;
				OnPropertyChanged();
			}
		}

		public string RoamingCheckIn
		{
			get => roamingCheckIn;
			set
			{
				if (roamingCheckIn == value)
					return;
				roamingCheckIn = value;
				OnPropertyChanged();
			}
		}

		public string PlainTextTab
		{
			get => plainTextTab;
			set
			{
				if (plainTextTab == value)
					return;
				plainTextTab = value;
				OnPropertyChanged();
			}
		}

		public string FileTab
		{
			get => fileTab;
			set
			{
				if (fileTab == value)
					return;
				fileTab = value;
				OnPropertyChanged();
			}
		}

		public string ApplyBtn
		{
			get => applyBtn;
			set
			{
				if (applyBtn == value)
					return;
				applyBtn = value;
				OnPropertyChanged();
			}
		}

		public string LicenseSource
		{
			get => licenseSource;
			set
			{
				if (licenseSource == value)
					return;
				licenseSource = value;
				OnPropertyChanged();
			}
		}

		public string FloatingTab
		{
			get => floatingTab;
			set
			{
				if (floatingTab == value)
					return;
				floatingTab = value;
				OnPropertyChanged();
			}
		}

		public string TestBtn
		{
			get => testBtn;
			set
			{
				if (testBtn == value)
					return;
				testBtn = value;
				OnPropertyChanged();
			}
		}

		public string ApplyLicenseTab
		{
			get => applyLicenseTab;
			set
			{
				if (applyLicenseTab == value)
					return;
				applyLicenseTab = value;
				OnPropertyChanged();
			}
		}

		public string ActiveTab
		{
			get => activeTab;
			set
			{
				if (activeTab == value)
					return;
				activeTab = value;
				OnPropertyChanged();
			}
		}

		public string IsValid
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

		public string StartDemo
		{
			get => startDemo;
			set
			{
				if (startDemo == value)
					return;
				startDemo = value;
				OnPropertyChanged();
			}
		}

		public string StartDemoButton
		{
			get => startDemoButton;
			set
			{
				if (startDemoButton == value)
					return;
				startDemoButton = value;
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

		/// <summary>
		/// Raised once per actual caption change, with PropertyName set to the changed property,
		/// e.g. "TestBtn" after TestBtn receives new text.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// CallerMemberName supplies the calling setter's property name, so setters call this
		/// without arguments; an override must still raise the event for bindings to update.
		/// </summary>
		protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			// Copying the delegate to a local first means a handler removed by another thread
			// between the null check and the call cannot leave a null reference to invoke.
			var handler = PropertyChanged;
			if (handler == null)
				return;
			handler(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
