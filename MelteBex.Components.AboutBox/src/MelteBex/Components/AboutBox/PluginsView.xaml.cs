/*
 * Code-behind for a user control that loads its XAML content and, if that fails, hands itself to
 * ViewInitializationErrorHandler.
 */
using System;
using System.Windows;

namespace MelteBex.Components.AboutBox;

/// <summary>
/// Interlogic for PluginsView.xaml
/// </summary>
public partial class PluginsView : System.Windows.Controls.UserControl
{
	public PluginsView()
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
