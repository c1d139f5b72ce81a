/*
 * Static relay whose methods each forward their arguments to a settable delegate, so callers can
 * ask for title changes, window focus, model reload or save, or showing an element without knowing
 * the handler; an unassigned delegate makes the call do nothing.
 */
using System;

namespace AlraNex.EAAddin.Backend.Utils;

public class EnterpriseArchitectUtils
{
    public static Action<string>? OnSetTitle { get; set; }

    public static Action<string>? OnBringWindowToForeground { get; set; }

    public static Action? OnReloadModel { get; set; }

    public static Action? OnSaveModel { get; set; }

    public static Action<string, string>? OnShowInEA { get; set; }

    public static void SetTitle(string title)
    {
        OnSetTitle?.Invoke(title);
    }

    public static void BringWindowToForeground(string connectionString)
    {
        OnBringWindowToForeground?.Invoke(connectionString);
    }

    public static void ReloadModel()
    {
        OnReloadModel?.Invoke();
    }

    public static void SaveModel()
    {
        OnSaveModel?.Invoke();
    }

    /// <summary>
    /// An omitted diagram GUID reaches the handler as an empty string.
    /// </summary>
    public static void ShowInEA(string elementGuid, string diagramGuid = "")
    {
        OnShowInEA?.Invoke(elementGuid, diagramGuid);
    }
}
