/*
 * Holds optional warning, info and error callbacks that show a Telerik NotificationModel.
 */
using Telerik.Blazor.Components;

namespace AlraNex.Blazor.Services;

public class NotificationService
{
    public Action<NotificationModel>? ShowWarning { get; set; }
    public Action<NotificationModel>? ShowInfo { get; set; }
    public Action<NotificationModel>? ShowError { get; set; }
}
