// Add-in part of the shared connector library (missing from the code, written from the callers in
// 031 Polarion and 044 Jama): the add-in's licence check (RLM through 032) and the licence dialog.
using System.Windows;
using System.Windows.Controls;
using AlraNex.Connect.Common.Addin.Extensions;
using AlraNex.Connect.Common.Addin.GUI;
using AlraNex.Connect.Common.Addin.Services.Contracts;
using MelteBex.Components.Licensing.RLM;
using MelteBex.Components.Licensing.RLM.UI;
using Microsoft.Extensions.Logging;

namespace AlraNex.Connect.Common.Addin.Licensing
{
    public static class LicensingConstants
    {
        /// <summary>Version of the connector product a licence must cover (the connectors' demo version is "3.0").</summary>
        public static readonly string PRODUCT_VERSION = "3.0";
    }

    public interface IAddinLicensing
    {
        bool IsLicenseValid { get; }
        /// <summary>Checks out the licence; tells the user when there is none.</summary>
        LicenseResponse CheckLicense(bool showMessage = true);
        void ShowLicenseDialog();
        void ReleaseLicense();
    }

    /// <summary>
    /// The add-in's licence: checked through the RLM licence controller; every function of the
    /// add-in except licence, about and help needs a valid one.
    /// </summary>
    public abstract class AddinLicensing : IAddinLicensing, IDisposable
    {
        /// <summary>
        /// The settings provide the product name, version and whether a demo is allowed, both for
        /// the controller and for the dialog.
        /// </summary>
        private readonly LicenseControllerSettings _settings;
        private readonly IMessageBoxService _messageBoxService;
        private readonly ILoggerFactory _loggerFactory;
        private readonly ILogger _logger;
        /// <summary>
        /// Created on first use through LicenseController. ReleaseLicense and Dispose read the
        /// field directly, so they do nothing when no check or dialog ever created it.
        /// </summary>
        private LicenseController? _licenseController;
        /// <summary>
        /// Null until the first CheckLicense, so IsLicenseValid starts false.
        /// </summary>
        private LicenseResponse? _licenseResponse;

        protected AddinLicensing(LicenseControllerSettings settings, IMessageBoxService messageBoxService, ILoggerFactory loggerFactory)
        {
            _settings = settings;
            _messageBoxService = messageBoxService;
            _loggerFactory = loggerFactory;
            // The log category is the runtime type, that is, the derived add-in class.
            _logger = loggerFactory.CreateLogger(GetType());
        }

        protected LicenseController LicenseController => _licenseController ??= new LicenseController(_settings, _loggerFactory);

        /// <summary>
        /// This reflects only the last CheckLicense and does not check again.
        /// </summary>
        public bool IsLicenseValid => _licenseResponse?.IsLicenseValid == true;

        public LicenseResponse CheckLicense(bool showMessage = true)
        {
            // Each call checks out anew and replaces the stored response.
            _licenseResponse = LicenseController.CheckLicense();
            _logger.LogInformation($"License '{_settings.ProductName}' {_settings.ProductVersion}: valid={_licenseResponse.IsLicenseValid} {_licenseResponse.LastErrorMessage}");
            if (!_licenseResponse.IsLicenseValid && showMessage)
                _ = _messageBoxService.ShowWarningAsync($"No valid license for {_settings.ProductName} was found.{Environment.NewLine}{_licenseResponse.LastErrorMessage}", "License");
            return _licenseResponse;
        }

        public void ShowLicenseDialog()
        {
            // The dialog shares this controller, so licences applied there are seen by the check
            // after it closes.
            var dialog = new LicenseDialog(LicenseController, _settings.AllowDemo);
            SetProductLogo(dialog);
            dialog.LicenseInfo.Version = _settings.ProductVersion;
            dialog.ShowDialog();
            // The silent check after the modal dialog updates IsLicenseValid with whatever was
            // applied, and shows no warning.
            CheckLicense(false);
        }

        public void ReleaseLicense() => _licenseController?.ReleaseLicense();

        /// <summary>Shows the add-in's own logo in the licence dialog.</summary>
        protected abstract void SetProductLogo(LicenseDialog licenseDialog);

        public void Dispose()
        {
            _licenseController?.Dispose();
            GC.SuppressFinalize(this);
        }
    }
}

namespace MelteBex.Components.Licensing.RLM.UI
{
    /// <summary>
    /// Shows the active licence and applies a new one (licence file, licence text, floating
    /// server or demo) through the licence controller.
    /// </summary>
    public class LicenseDialog : Window
    {
        private readonly LicenseController _licenseController;
        private readonly TextBlock _status = new() { TextWrapping = TextWrapping.Wrap, Margin = new Thickness(4) };

        public LicenseDialog(LicenseController licenseController, bool allowDemo)
        {
            _licenseController = licenseController;
            // Set before building the controls, so the demo button's enabled binding starts from
            // the settings' value.
            LicenseInfo.AllowDemo = allowDemo;
            Title = "License";
            Width = 520;
            SizeToContent = SizeToContent.Height;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            // All bindings of the dialog read the LicenseViewInfo, which Update refills.
            DataContext = LicenseInfo;

            var info = new Grid { Margin = new Thickness(4) };
            Ui.AddRow(info, Labels.IsValid, nameof(LicenseViewInfo.IsValid));
            Ui.AddRow(info, Labels.Type, nameof(LicenseViewInfo.Type));
            Ui.AddRow(info, Labels.ValidUntil, nameof(LicenseViewInfo.ValidUntil));
            Ui.AddRow(info, Labels.EndOfMaintenance, nameof(LicenseViewInfo.EndOfMaintenance));
            Ui.AddRow(info, Labels.Customer, nameof(LicenseViewInfo.Customer));
            Ui.AddRow(info, Labels.HostId, nameof(LicenseViewInfo.HostId));
            Ui.AddRow(info, Labels.FloatingServer, nameof(LicenseViewInfo.FloatingServer));

            var licenseText = new TextBox { AcceptsReturn = true, Height = 80, TextWrapping = TextWrapping.Wrap, Margin = new Thickness(4) };
            var floatingServer = new TextBox { Margin = new Thickness(4) };
            // The demo button shows the response that starting the demo returns, and is enabled
            // only while AllowDemo is true.
            var demoButton = Ui.Button(Labels.StartDemoButton, () => Update(_licenseController.StartDemo()));
            demoButton.SetBinding(IsEnabledProperty, nameof(LicenseViewInfo.AllowDemo));
            Content = new StackPanel
            {
                Children =
                {
                    new Image { Height = 60, Margin = new Thickness(4) }.WithBinding(Image.SourceProperty, nameof(LicenseViewInfo.ProductLogo)),
                    new GroupBox { Header = Labels.ActiveTab, Content = info },
                    new GroupBox
                    {
                        Header = Labels.ApplyLicenseTab,
                        Content = new StackPanel
                        {
                            Children =
                            {
                                Ui.Button(Labels.FileTab + "...", ApplyLicenseFile),
                                licenseText,
                                Ui.Button(Labels.ApplyBtn, () => Apply(_licenseController.ApplyLicenseKey(licenseText.Text))),
                                floatingServer,
                                Ui.Button(Labels.FloatingTab, () => { _licenseController.ApplyFloatingLicense(floatingServer.Text); Update(_licenseController.CheckLicense()); }),
                                demoButton,
                            }
                        }
                    },
                    _status,
                    Ui.Button("Close", Close),
                }
            };
            // A response the controller already holds is shown as it is; only without one is a new
            // check made.
            Update(_licenseController.LicenseResponse ?? _licenseController.CheckLicense());
        }

        /// <summary>
        /// Property initializers run before the constructor body, so LicenseInfo and Labels already
        /// exist when the constructor uses them.
        /// </summary>
        public LicenseViewInfo LicenseInfo { get; } = new();
        public LicenseInfoLabels Labels { get; } = new();

        private void ApplyLicenseFile()
        {
            var dialog = new Microsoft.Win32.OpenFileDialog { Filter = "License files (*.lic)|*.lic|All files (*.*)|*.*" };
            // With this window as owner, a licence is applied only when the user confirms a file.
            if (dialog.ShowDialog(this) == true)
                Apply(_licenseController.ApplyLicenseFile(dialog.FileName));
        }

        private void Apply(StatusMessage status)
        {
            // Update first writes the new check's error, or clears it when valid. A failed apply
            // then overwrites that text with its own message, while a successful one keeps what
            // Update wrote.
            Update(_licenseController.CheckLicense());
            _status.Text = status.Success ? _status.Text : status.Message;
        }

        private void Update(LicenseResponse response)
        {
            // The demo flag is saved across the refill and combined with &=, so once the demo is
            // disabled no response can enable it again. For example, settings without demo stay
            // false, and true stays true only while the response leaves it true.
            bool allowDemo = LicenseInfo.AllowDemo;
            LicenseInfo.UpdateLicenseInfo(response);
            LicenseInfo.AllowDemo &= allowDemo;
            // A valid licence clears the status text; otherwise it shows the check's last error.
            _status.Text = response.IsLicenseValid ? string.Empty : response.LastErrorMessage;
        }
    }
}
