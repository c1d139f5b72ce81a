// Add-in part of the shared connector library (missing from the code, written from the callers in
// 031 Polarion and 044 Jama): view model base, wait cursor, progress window and small WPF helpers
// (the add-in's windows are built in code).
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using AlraNex.Connect.Common.Addin.Extensions;
using AlraNex.Connect.Common.Addin.Services.Contracts;
using AlraNex.Connect.Common.Connector.Contract;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Nito.AsyncEx;

namespace AlraNex.Connect.Common.Addin.GUI
{
    /// <summary>Shows the wait cursor until disposed.</summary>
    public interface IWaitCursorScope : IDisposable
    {
    }

    public abstract class ViewModelBase : ObservableObject
    {
        /// <summary>
        /// This makes OnPropertyChanged callable from outside the view model, so other code can
        /// refresh the bindings of a named property.
        /// </summary>
        public void UpdatePropertyChanged(string propertyName) => OnPropertyChanged(propertyName);
    }

    /// <summary>Shows the wait cursor while work runs; nested scopes keep it until the last one ends.</summary>
    public sealed class WaitCursorScope : IWaitCursorScope
    {
        /// <summary>
        /// The count is static, so all scopes share it and only the first to open and the last to
        /// close change the cursor. For example, A opens (1, wait cursor), B opens (2), A ends (1),
        /// B ends (0, cursor reset).
        /// </summary>
        private static int _count;
        private readonly IAppHelperService _appHelperService;

        public WaitCursorScope(IAppHelperService appHelperService)
        {
            _appHelperService = appHelperService;
            // Interlocked keeps the count right when scopes open and close on worker threads. The
            // cursor change is posted without waiting, so the constructor never blocks on the UI
            // thread.
            if (Interlocked.Increment(ref _count) == 1)
                _appHelperService.InvokeOnUIThread(() => Mouse.OverrideCursor = Cursors.Wait, false);
        }

        public void Dispose()
        {
            if (Interlocked.Decrement(ref _count) == 0)
                _appHelperService.InvokeOnUIThread(() => Mouse.OverrideCursor = null, false);
        }
    }

    /// <summary>Builds the controls of the code-built windows.</summary>
    internal static class Ui
    {
        public static Button Button(string text, Action action, Func<bool>? canExecute = null) =>
            new() { Content = text, Margin = new Thickness(4), Padding = new Thickness(8, 2, 8, 2), Command = new RelayCommand(action, canExecute ?? (() => true)) };

        public static Button Button(string text, ICommand command) =>
            new() { Content = text, Margin = new Thickness(4), Padding = new Thickness(8, 2, 8, 2), Command = command };

        /// <summary>Adds "label: value" as a new row; the value is bound read-only to the path.</summary>
        public static void AddRow(Grid grid, string label, string path) => AddRow(grid, label, new TextBlock().WithBinding(TextBlock.TextProperty, path));

        /// <summary>
        /// The first call gives the grid an Auto-width label column and a star value column. Each
        /// call then appends an Auto row and puts the label in column 0 and the value in column 1
        /// of that new row. The third call, for example, puts both in row index 2.
        /// </summary>
        public static void AddRow(Grid grid, string label, UIElement value)
        {
            if (grid.ColumnDefinitions.Count == 0)
            {
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                grid.ColumnDefinitions.Add(new ColumnDefinition());
            }
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            var text = new TextBlock { Text = label, Margin = new Thickness(4) };
            Grid.SetRow(text, grid.RowDefinitions.Count - 1);
            Grid.SetRow(value, grid.RowDefinitions.Count - 1);
            Grid.SetColumn(value, 1);
            // Any margin the value already had is replaced.
            if (value is FrameworkElement element)
                element.Margin = new Thickness(4);
            grid.Children.Add(text);
            grid.Children.Add(value);
        }

        /// <summary>
        /// The binding is two-way with the PropertyChanged trigger from WithBinding, so the source
        /// updates on every keystroke rather than when focus leaves.
        /// </summary>
        public static TextBox TextBox(string path) => new TextBox().WithBinding(System.Windows.Controls.TextBox.TextProperty, path, BindingMode.TwoWay);

        public static CheckBox CheckBox(string text, string path) => new CheckBox { Content = text, Margin = new Thickness(4) }.WithBinding(ToggleButtonIsChecked, path, BindingMode.TwoWay);

        private static readonly DependencyProperty ToggleButtonIsChecked = System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty;

        /// <summary>
        /// Without displayPath, DisplayMemberPath stays null and the combo shows the items
        /// themselves.
        /// </summary>
        public static ComboBox ComboBox(string itemsPath, string selectedPath, string? displayPath = null) =>
            new ComboBox { DisplayMemberPath = displayPath }.WithBinding(ItemsControl.ItemsSourceProperty, itemsPath)
                .WithBinding(System.Windows.Controls.Primitives.Selector.SelectedItemProperty, selectedPath, BindingMode.TwoWay);

        public static StackPanel Row(params UIElement[] elements)
        {
            // Buttons in a row are laid out left to right and pushed to the right edge.
            var panel = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            foreach (UIElement element in elements)
                panel.Children.Add(element);
            return panel;
        }
    }
}

namespace AlraNex.Connect.Common.Addin.Extensions
{
    public static class FrameworkElementExtensions
    {
        public static T WithBinding<T>(this T element, DependencyProperty property, string path, BindingMode mode = BindingMode.OneWay) where T : FrameworkElement
        {
            // The binding reads from the element's inherited DataContext. The trigger matters only
            // for two-way bindings. Returning the element lets calls be chained inside object
            // initializers.
            element.SetBinding(property, new Binding(path) { Mode = mode, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
            return element;
        }
    }
}

namespace AlraNex.Connect.Common.Controls
{
    using AlraNex.Connect.Common.Addin.GUI;

    /// <summary>
    /// A progress window for a sync: shows the step and its progress, pauses the run on request and
    /// cancels it when closed.
    /// </summary>
    public sealed class ProgressBarScope : IExtendedProgressBarScope, IDisposable
    {
        private readonly IAppHelperService _appHelperService;
        /// <summary>
        /// While set, the run is not paused: Reset pauses it, Set resumes it, and
        /// WaitWhilePausedAsync waits until it is set.
        /// </summary>
        private readonly AsyncManualResetEvent _running = new(true);
        private readonly CancellationTokenSource _cancellation = new();
        /// <summary>
        /// The controls stay null in extract-only mode, so every UI method below returns early,
        /// while the token and the pause event still work.
        /// </summary>
        private Window? _window;
        private TextBlock? _step;
        private ProgressBar? _bar;

        public ProgressBarScope(IAppHelperService appHelperService, string title)
        {
            _appHelperService = appHelperService;
            if (appHelperService.ExtractOnlyMode)
                return;
            // Called with wait left at its default of true, unlike the later calls which pass
            // false.
            appHelperService.InvokeOnUIThread(() =>
            {
                _step = new TextBlock { Margin = new Thickness(4), TextTrimming = TextTrimming.CharacterEllipsis };
                _bar = new ProgressBar { Height = 18, Margin = new Thickness(4), IsIndeterminate = true };
                var pause = new Button { Content = "Pause", Margin = new Thickness(4) };
                pause.Click += (_, _) =>
                {
                    // Each click toggles the pause state and the caption: running shows "Pause",
                    // paused shows "Resume".
                    if (_running.IsSet) _running.Reset(); else _running.Set();
                    pause.Content = _running.IsSet ? "Pause" : "Resume";
                };
                _window = new Window
                {
                    Title = title, Width = 420, SizeToContent = SizeToContent.Height, WindowStartupLocation = WindowStartupLocation.CenterScreen, ResizeMode = ResizeMode.NoResize,
                    Content = new StackPanel { Children = { _step, _bar, Ui.Row(pause, Ui.Button("Cancel", Cancel)) } },
                };
                // Any close cancels the run, including the Close that Dispose calls, so disposing
                // the scope also cancels its token.
                _window.Closed += (_, _) => Cancel();
                _window.Show();
            });
        }

        /// <summary>Cancelled when the user cancels or closes the window.</summary>
        public CancellationToken CancellationToken => _cancellation.Token;

        /// <summary>
        /// A hidden window is shown again. A total of zero or less makes the bar indeterminate.
        /// Maximum is at least 1 and Value is capped at it: value 150 with total 100 gives Maximum
        /// 100 and Value 100; total 0 gives an indeterminate bar with Maximum 1.
        /// </summary>
        public void SetProgress(string step, long value, long total) => _appHelperService.InvokeOnUIThread(() =>
        {
            if (_step == null || _bar == null || _window == null) return;
            if (!_window.IsVisible)
                _window.Show();
            _step.Text = step;
            _bar.IsIndeterminate = total <= 0;
            _bar.Maximum = Math.Max(total, 1);
            _bar.Value = Math.Min(value, _bar.Maximum);
        }, false);

        /// <summary>
        /// Passing 0 for both value and total makes the bar indeterminate for steps of unknown
        /// length.
        /// </summary>
        public void Update(string step) => SetProgress(step, 0, 0);

        /// <summary>
        /// Only hides the window; the next SetProgress shows it again.
        /// </summary>
        public void Hide() => _appHelperService.InvokeOnUIThread(() => _window?.Hide(), false);

        /// <summary>
        /// Completes at once when not paused, and is cancelled when the given token fires first.
        /// </summary>
        public Task WaitWhilePausedAsync(CancellationToken cancellationToken) => _running.WaitAsync(cancellationToken);

        private void Cancel()
        {
            _cancellation.Cancel();
            // Setting the event wakes a run waiting while paused, so it reaches its cancellation
            // check instead of staying blocked.
            _running.Set();
        }

        /// <summary>
        /// _window is cleared before Close, so SetProgress and Hide calls that come later find no
        /// window and do nothing.
        /// </summary>
        public void Dispose() => _appHelperService.InvokeOnUIThread(() =>
        {
            Window? window = _window;
            _window = null;
            window?.Close();
        }, false);
    }
}
