/*
 * Code-behind for the about window: it closes on the OK button or on Escape pressed in the footer,
 * and it can be dragged by its logo area.
 */
namespace MelteBex.Components.AboutBox
{
    using System.Windows;
    using System.Windows.Input;

    /// <summary>
    /// Interaction logic for AboutWindow.xaml
    /// </summary>
    public partial class AboutWindow
    {
        public AboutWindow()
        {
            // Falls back to ComponentLoader when the generated InitializeComponent throws.
            try
            {
                InitializeComponent();
            }
            catch
            {
                ComponentLoader.LoadComponent(this);
            }
        }

        private void okButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void logoGroup_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove works only while the left button is down, hence the check. Presses of other
            // buttons are ignored.
            if (Mouse.LeftButton == MouseButtonState.Pressed)
            {
                this.DragMove();
            }
        }

        private void Footer_OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                this.Close();
            }
        }
    }
}
