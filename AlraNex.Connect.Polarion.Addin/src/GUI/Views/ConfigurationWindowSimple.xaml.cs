using System.Windows;

namespace AlraNex.Connect.Polarion.Addin.GUI.Views;

/// <summary>
/// Interaction logic for ConfigurationWindowSimple.xaml
/// </summary>
public partial class ConfigurationWindowSimple : Window
{
    /// <summary>
    /// The window has no code-behind logic beyond loading its XAML.
    /// </summary>
    public ConfigurationWindowSimple()
    {
        InitializeComponent();
    }
}
