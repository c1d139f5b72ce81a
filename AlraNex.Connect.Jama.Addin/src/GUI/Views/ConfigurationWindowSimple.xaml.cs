/*
 * WPF window code-behind whose constructor only builds the layout declared in the matching XAML.
 */
using System.Windows;

namespace AlraNex.Connect.Jama.Addin.GUI.Views
{
    /// <summary>
    /// Interaction logic for ConfigurationWindowSimple.xaml
    /// </summary>
    public partial class ConfigurationWindowSimple : Window
    {
        public ConfigurationWindowSimple()
        {
            InitializeComponent();
        }
    }
}
