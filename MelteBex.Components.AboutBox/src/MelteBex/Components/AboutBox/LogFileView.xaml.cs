/*
 * Code-behind for a user control that builds its XAML content and, if that throws, passes itself
 * to ViewInitializationErrorHandler instead of letting the exception escape.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace MelteBex.Components.AboutBox;

/// <summary>
/// Interaction logic for LogFileView.xaml
/// </summary>
public partial class LogFileView : System.Windows.Controls.UserControl
{
    public LogFileView()
    {
        try
        {
            InitializeComponent();
        }
        catch (Exception)
        {
            ViewInitializationErrorHandler.Handle(this);
        }
    }
}
