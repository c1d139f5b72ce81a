// Add-in part of the shared connector library (missing from the code, written from the callers in
// 031 Polarion and 044 Jama): shows the add-in's dialogs on the UI thread. The windows are built in
// code; a configuration window without content gets the common layout of its view model.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using AlraNex.Connect.Common.Addin.Extensions;
using AlraNex.Connect.Common.Addin.GUI;
using AlraNex.Connect.Common.Addin.GUI.ViewModels;
using AlraNex.Connect.Common.Addin.Services.Contracts;
using AlraNex.Connect.Common.Addin.Settings;
using AlraNex.Connect.Common.Controls;
using Microsoft.Extensions.DependencyInjection;

namespace AlraNex.Connect.Common.Addin.Services
{
    /// <summary>
    /// Every dialog goes through OnUiThreadAsync. It runs on the add-in's dispatcher, and in
    /// extract-only mode a fixed fallback result is returned without building any window. View
    /// models come from the service provider. The windows are built in code with the Ui helpers and
    /// get the view model as DataContext, so each binding path below is a property name on that
    /// view model.
    /// </summary>
    public class DialogService<TUserSettings, TServerSetting>(IAppHelperService appHelperService, IMessageBoxService messageBoxService, IServiceProvider serviceProvider)
        : IDialogService<TUserSettings, TServerSetting>
        where TUserSettings : UserSettings<TServerSetting>, new() where TServerSetting : ServerSetting, new()
    {
        public IMessageBoxService MessageBox { get; } = messageBoxService;

        /// <summary>
        /// In extract-only mode this returns an already completed task holding withoutUi, and the
        /// dispatcher is never touched. Otherwise InvokeAsync queues show on the UI thread, and the
        /// task completes with show's result once the modal window inside it has closed.
        /// </summary>
        private Task<T> OnUiThreadAsync<T>(Func<T> show, T withoutUi) =>
            appHelperService.ExtractOnlyMode ? Task.FromResult(withoutUi) : appHelperService.Dispatcher.InvokeAsync(show).Task;

        /// <summary>
        /// The view model closes the window by raising its close event with the result, and setting
        /// DialogResult ends ShowDialog with that value. BeginInvoke moves the setter onto the
        /// window's own thread, so the event may be raised from any thread.
        /// </summary>
        private static bool? ShowDialog(Window window, Action<EventHandler<bool>> subscribeClose)
        {
            subscribeClose((_, result) => window.Dispatcher.BeginInvoke(() => window.DialogResult = result));
            window.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            return window.ShowDialog();
        }

        /// <summary>
        /// TWindow only needs a parameterless constructor. The returned bool? is ShowDialog's
        /// result, and it is false in extract-only mode.
        /// </summary>
        public Task<bool?> ShowMappingConfigurationAsync<TWindow>(PackageConfigurationViewModelBase viewModel) where TWindow : Window, new() =>
            OnUiThreadAsync<bool?>(() =>
            {
                var window = new TWindow { DataContext = viewModel };
                // Content set by the window class is kept, and only an empty window gets the
                // common configuration layout, which binds by property name.
                window.Content ??= ConfigurationContent();
                window.SizeToContent = SizeToContent.WidthAndHeight;
                return ShowDialog(window, handler => viewModel.CloseUi += handler);
            }, false);

        public Task<bool> ShowServerConfigurationAsync<TViewModel>(string title) where TViewModel : ServerConfigurationViewModel<TUserSettings, TServerSetting>
        {
            // The view model is resolved on the calling thread before the UI work is queued, so a
            // missing registration throws here rather than on the dispatcher.
            TViewModel viewModel = serviceProvider.GetRequiredService<TViewModel>();
            return OnUiThreadAsync(() =>
            {
                var fields = new Grid();
                Ui.AddRow(fields, "Server URL", Ui.TextBox(nameof(viewModel.ServerUrl)));
                Ui.AddRow(fields, "Authentication", Ui.ComboBox(nameof(viewModel.AuthenticationTypes), nameof(viewModel.SelectedAuthenticationMode)));
                Ui.AddRow(fields, "User name", Ui.TextBox(nameof(viewModel.Username)));
                Ui.AddRow(fields, "Password", Ui.TextBox(nameof(viewModel.Password)));
                Ui.AddRow(fields, "Access token", Ui.TextBox(nameof(viewModel.AccessToken)));
                Ui.AddRow(fields, "Client id", Ui.TextBox(nameof(viewModel.ClientId)));
                Ui.AddRow(fields, "Client secret", Ui.TextBox(nameof(viewModel.ClientSecret)));
                Ui.AddRow(fields, "Version", new TextBlock().WithBinding(TextBlock.TextProperty, nameof(viewModel.VersionMessage)).WithBinding(TextBlock.ForegroundProperty, nameof(viewModel.VersionColor)));
                // The string overload shows the message as read-only text.
                Ui.AddRow(fields, "Connection", nameof(viewModel.CredentialsMessage));
                // The two-way binding of SelectedServer lets a click in the list change the server
                // the view model edits.
                var servers = new ListBox { Width = 220, Margin = new Thickness(4) }.WithBinding(ItemsControl.ItemsSourceProperty, nameof(viewModel.ServerList))
                    .WithBinding(System.Windows.Controls.Primitives.Selector.SelectedItemProperty, nameof(viewModel.SelectedServer), BindingMode.TwoWay);
                var body = new DockPanel();
                // DockPanel fills the remaining space with its last child, so the server list is
                // docked left and the field grid takes the rest.
                DockPanel.SetDock(servers, Dock.Left);
                body.Children.Add(servers);
                body.Children.Add(fields);
                var window = new Window
                {
                    Title = title, DataContext = viewModel, Width = 720, SizeToContent = SizeToContent.Height,
                    Content = new StackPanel
                    {
                        Children =
                        {
                            body,
                            Ui.Row(Ui.Button("Add", viewModel.AddServerCommand), Ui.Button("Update", viewModel.UpdateServerCommand), Ui.Button("Remove", viewModel.RemoveServerCommand),
                                Ui.Button("Validate", viewModel.ValidateCommand), Ui.Button("Save", viewModel.SaveCommand), Ui.Button("Cancel", viewModel.CancelCommand)),
                        }
                    },
                };
                // Comparing with true turns both false and null (window closed without a result)
                // into false.
                return ShowDialog(window, handler => viewModel.CloseUi += handler) == true;
            }, false);
        }

        public Task<(bool, string)> ShowUpdateMappingDialogAsync<TId>(string mappingString, TId externalId, bool isConfigurationPackage)
        {
            // The cast requires the registered IUpdateMappingViewModel<TId> to be exactly this
            // generic view model type; any other implementation throws InvalidCastException.
            var viewModel = (UpdateMappingViewModel<TId, TUserSettings, TServerSetting>)serviceProvider.GetRequiredService<IUpdateMappingViewModel<TId>>();
            // The inputs are set before the window exists, so the bindings show them when the
            // dialog opens.
            viewModel.MappingString = mappingString;
            viewModel.ExternalId = externalId;
            viewModel.IsConfigurationPackage = isConfigurationPackage;
            return OnUiThreadAsync(() =>
            {
                var mapping = Ui.TextBox(nameof(viewModel.MappingString));
                // AcceptsReturn together with the fixed height makes a multi-line editor that
                // scrolls once the mapping is longer than 400 units.
                mapping.AcceptsReturn = true;
                mapping.Height = 400;
                mapping.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
                var window = new Window
                {
                    Title = isConfigurationPackage ? "Update mapping (configuration package)" : "Update mapping", DataContext = viewModel, Width = 800, SizeToContent = SizeToContent.Height,
                    Content = new StackPanel
                    {
                        Children =
                        {
                            mapping,
                            new TextBlock { TextWrapping = TextWrapping.Wrap, Margin = new Thickness(4) }.WithBinding(TextBlock.TextProperty, nameof(viewModel.Problems)),
                            Ui.Row(Ui.Button("Load from file...", viewModel.LoadFromFileCommand), Ui.Button("Validate", viewModel.ValidateCommand),
                                Ui.Button("OK", viewModel.OkCommand), Ui.Button("Cancel", viewModel.CancelCommand)),
                        }
                    },
                };
                // MappingString is read after the window closes, so the text as edited is returned
                // even when the user cancelled. The first value tells whether it was confirmed.
                // Extract-only mode returns (false, mappingString) unchanged.
                bool confirmed = ShowDialog(window, handler => viewModel.CloseUi += handler) == true;
                return (confirmed, viewModel.MappingString);
            }, (false, mappingString));
        }

        /// <summary>
        /// Returns the chosen path, or null when the dialog is cancelled or in extract-only mode.
        /// </summary>
        public Task<string?> SelectFileAsync(string title, string filter, string? initialPath, bool save) => OnUiThreadAsync<string?>(() =>
        {
            Microsoft.Win32.FileDialog dialog = save ? new Microsoft.Win32.SaveFileDialog() : new Microsoft.Win32.OpenFileDialog();
            dialog.Title = title;
            dialog.Filter = filter;
            // The initial path is split into name and folder. For example, "C:\maps\export.xml"
            // gives the file name "export.xml" and the start folder "C:\maps". The folder is used
            // only when it exists; otherwise the dialog picks its own.
            dialog.FileName = initialPath == null ? string.Empty : Path.GetFileName(initialPath);
            if (initialPath != null && Directory.Exists(Path.GetDirectoryName(initialPath)))
                dialog.InitialDirectory = Path.GetDirectoryName(initialPath);
            return dialog.ShowDialog() == true ? dialog.FileName : null;
        }, null);

        /// <summary>
        /// This does not go through OnUiThreadAsync; ProgressBarScope checks extract-only mode and
        /// switches threads itself. The caller disposes it to close the window.
        /// </summary>
        public ProgressBarScope ShowProgressBar(string title) => new(appHelperService, title);

        /// <summary>Project, mapping file and the dialog's buttons, bound to a package configuration view model.</summary>
        private static UIElement ConfigurationContent()
        {
            // Every path here is a string, so this layout fits any view model that has these
            // properties; a property it lacks just leaves its control empty. The project combo
            // shows each item's Name and is enabled only while CanEditProjects is true.
            var grid = new Grid { MinWidth = 520 };
            Ui.AddRow(grid, "Project", Ui.ComboBox("Projects", "SelectedProject", "Name").WithBinding(UIElement.IsEnabledProperty, "CanEditProjects"));
            Ui.AddRow(grid, "Mapping file", Ui.TextBox("SelectedMappingFilePath"));
            return new StackPanel
            {
                Children =
                {
                    grid,
                    Ui.Row(new Button { Content = "Browse...", Margin = new Thickness(4) }.WithBinding(System.Windows.Controls.Primitives.ButtonBase.CommandProperty, "OpenMappingFileDialogCommand"),
                        new Button { Content = "Default mapping", Margin = new Thickness(4) }.WithBinding(System.Windows.Controls.Primitives.ButtonBase.CommandProperty, "SetDefaultMappingFileCommand"),
                        new Button { Content = "Validate mapping", Margin = new Thickness(4) }.WithBinding(System.Windows.Controls.Primitives.ButtonBase.CommandProperty, "ValidateMappingCommand")),
                    Ui.Row(new Button { Margin = new Thickness(4) }.WithBinding(ContentControl.ContentProperty, "OperationButtonCaption")
                            .WithBinding(System.Windows.Controls.Primitives.ButtonBase.CommandProperty, "OperationCommand"),
                        new Button { Content = "Cancel", Margin = new Thickness(4) }.WithBinding(System.Windows.Controls.Primitives.ButtonBase.CommandProperty, "CancelCommand")),
                }
            };
        }
    }
}
