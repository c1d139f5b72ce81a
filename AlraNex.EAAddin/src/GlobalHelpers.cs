using System.Diagnostics;
using System.Windows.Forms;
using AlraNex.EAAddin;

/// <summary>Opens a file or link with the shell's default handler.</summary>
internal static class ShellLauncher
{
    public static void Open(string target) => Process.Start(new ProcessStartInfo(target) { UseShellExecute = true });
}

/// <summary>Message boxes of the add-in forms; errors can show their details.</summary>
internal static class MessageBox
{
    public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        => System.Windows.Forms.MessageBox.Show(owner, text, caption, buttons, icon);

    public static void ShowError(string message, string? details) => Dialogs.ShowErrorDialog(message, details);
}
