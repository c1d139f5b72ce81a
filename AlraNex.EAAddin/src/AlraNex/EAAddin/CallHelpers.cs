namespace AlraNex.EAAddin;

/// <summary>Shows add-in windows started from the starter on their own STA UI thread.</summary>
internal static class CallHelpers
{
    public static DialogResult ShowMessage(DialogContext context) => Dialogs.ShowMessageDialog(context);

    /// <summary>Shows the import dialog modally; the caller reads its ImportCount afterwards.</summary>
    public static void Send(ImportReviewComments message) => Dialogs.ShowFormDialog(message);
}
