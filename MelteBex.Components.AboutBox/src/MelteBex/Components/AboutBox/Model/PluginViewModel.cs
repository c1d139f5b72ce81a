/*
 * View model for a collapsible plugin list. The ToggleList command flips ListVisibility between
 * Visible and Collapsed and swaps the arrow text in ButtonIndicator to match. Both setters raise
 * PropertyChanged only when the value changes, so bound views refresh once per changed property.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using MelteBex.Components.AboutBox.Plugin;
using ActionCommand = CommunityToolkit.Mvvm.Input.RelayCommand;

namespace MelteBex.Components.AboutBox.Model;

internal class PluginViewModel : INotifyPropertyChanged
{
    public PluginViewModel()
    {
        ToggleList = new ActionCommand(ToggleListMethod);

        // In a designer the list starts visible so its layout can be seen; at run time it keeps
        // the collapsed default.
        if (DesignerProperties.GetIsInDesignMode(new DependencyObject()))
        {
            // Visible for Designtime initialized
            ListVisibility = Visibility.Visible;
        }
    }

    public System.Windows.Input.ICommand ToggleList { get; private set; }

    private void ToggleListMethod()
    {
        // Each call reverses the current state: Visible becomes Collapsed, and any other value,
        // including Hidden, becomes Visible.
        if (ListVisibility == Visibility.Visible)
        {
            ListVisibility = Visibility.Collapsed;
            ButtonIndicator = "▼ ";
        }
        else
        {
            ListVisibility = Visibility.Visible;
            ButtonIndicator = "▲ ";
        }
    }

    /// <summary>
    /// Visibility of the Pluginlist
    /// </summary>
    private Visibility _ListVisibility = Visibility.Collapsed;

    public Visibility ListVisibility
    {
        get { return _ListVisibility; }
        set
        {
            if (_ListVisibility != value)
            {
                _ListVisibility = value;
                OnPropertyChanged();
            }
        }
    }

    private string _buttonIndicator = "▲ ";

    public string ButtonIndicator
    {
        get { return _buttonIndicator; }
        set
        {
            if (_buttonIndicator != value)
            {
                _buttonIndicator = value;
                OnPropertyChanged();
            }
        }
    }

    public event PropertyChangedEventHandler? PropertyChanged;

    /// <summary>
    /// CallerMemberName fills in the calling property's name, so the setters pass no argument.
    /// </summary>
    protected virtual void OnPropertyChanged([CallerMemberName] string? propertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
