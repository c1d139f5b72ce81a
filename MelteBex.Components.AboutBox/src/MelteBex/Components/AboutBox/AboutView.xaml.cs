/*
 * Code-behind for a view whose hyperlinks open their target through the shell.
 */
namespace MelteBex.Components.AboutBox
{
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Documents;

    /// <summary>
    /// Interaction logic for AboutView.xaml
    /// </summary>
    public partial class AboutView
    {
        public AboutView()
        {
            // If the generated InitializeComponent throws, the XAML is loaded through
            // ComponentLoader instead.
            try
            {
                InitializeComponent();
            }
            catch
            {
                ComponentLoader.LoadComponent(this);
            }
        }

        private void Link_OnClick(object sender, RoutedEventArgs e)
        {
            string navigateUri = null;
            var hyperlink      = sender as Hyperlink;
            if (hyperlink != null)
            {
                // UseShellExecute lets the system open the URI with its default handler. Marking
                // the event handled stops it from travelling further up the tree. Senders that are
                // not Hyperlinks are ignored.
                navigateUri = hyperlink.NavigateUri.ToString();

                ProcessStartInfo processStartInfo = new ProcessStartInfo(navigateUri);
                processStartInfo.UseShellExecute = true;
                Process.Start(processStartInfo);

                e.Handled = true;
            }
        }
    }
}
