/*
 * Text block that shows its Path property, shortened to fit the width of its parent element. When
 * loaded it subscribes to the parent's SizeChanged event and recomputes Text on each resize from
 * the parent's ActualWidth. The shortened string is written to Text directly, so Text holds the
 * result of the most recent load or resize.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace MelteBex.Components.AboutBox;

public class PathTrimmingTextBlock : System.Windows.Controls.TextBlock, System.ComponentModel.INotifyPropertyChanged
{
    public static readonly System.Windows.DependencyProperty PathProperty = System.Windows.DependencyProperty.Register("Path", typeof(string), typeof(PathTrimmingTextBlock), new System.Windows.UIPropertyMetadata(""));

    private System.Windows.FrameworkElement parentControl;

    public PathTrimmingTextBlock()
    {
        Loaded += new System.Windows.RoutedEventHandler(OnLoadedAction);
    }

    private void OnLoadedAction(object sender, System.Windows.RoutedEventArgs e)
    {
        // The parent must also be a FrameworkElement, because the cast below throws for any other
        // kind of parent.
        if (Parent == null)
        {
            throw new System.InvalidOperationException("This control must have a parent.");
        }

        parentControl = (System.Windows.FrameworkElement)Parent;

        parentControl.SizeChanged += new System.Windows.SizeChangedEventHandler(OnParentSizeChangedAction);
        Text = TrimPathIfNeeded(parentControl.ActualWidth);
    }

    private void OnParentSizeChangedAction(object sender, System.Windows.SizeChangedEventArgs e)
    {
        Text = TrimPathIfNeeded(parentControl.ActualWidth);
    }

    public string Path
    {
        get => (string)GetValue(PathProperty);
        set => SetValue(PathProperty, value);
    }

    /// <summary>
    /// Drops one character at a time from the end of the directory until directory, separator and
    /// file name fit, measured at one point above the font size. For example, C:\Users\me\file.txt
    /// in a narrow parent might become C:\Us\…\file.txt. If the directory runs out, only \file.txt
    /// is returned.
    /// </summary>
    private string TrimPathIfNeeded(double availableWidth)
    {
        // Null or empty paths are returned unchanged, without measuring.
        if (string.IsNullOrEmpty(Path))
        {
            return Path;
        }

        string fileNameWithExtension = System.IO.Path.GetFileName(Path);
        string directory = System.IO.Path.GetDirectoryName(Path);
        bool isPathTooLong = false;

        while (true)
        {
            FormattedText startPathText = new System.Windows.Media.FormattedText(directory + "\\" + fileNameWithExtension, CultureInfo.CurrentCulture, System.Windows.FlowDirection.LeftToRight, base.FontFamily.GetTypefaces().First(), base.FontSize + 1, Foreground, null, TextFormattingMode.Ideal);

            // The width must be strictly less than the space available. If ActualWidth is still 0
            // before layout, nothing fits, so the result shrinks to the bare file name.
            bool fitsAvailableWidth = startPathText.Width < availableWidth;

            if (fitsAvailableWidth)
            {
                break;
            }

            isPathTooLong = true;

            if (!string.IsNullOrEmpty(directory))
            {
                directory = directory.Substring(0, directory.Length - 1);

                if (directory.Length == 0)
                {
                    return "\\" + fileNameWithExtension;
                }
            }
            else
            {
                return "\\" + fileNameWithExtension;
            }
        }

        if (isPathTooLong)
        {
            return string.Format("{0}\\…\\{1}", directory, fileNameWithExtension);
        }

        return Path;
    }

    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
}
