/*
 * Shows toast messages through a TelerikNotification component that the caller passes in. Each
 * call restyles that shared component and then shows a new NotificationModel on it. Every shown
 * model is also kept in a static list so HideAll can later force them to close. Both the list and
 * the component settings are shared by all callers.
 */
using System.Collections.Generic;
using NLog;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using Telerik.Blazor.Components.Notification;

namespace AlraNex.EAAddin.Frontend.Services
{
	public class Notification
	{
		private static List<NotificationItem> notificationItems = new();
		private static readonly int maximumMessageLength = 100;
		private static readonly int animationDuration = 400;

		private static readonly Logger logger = LogManager.GetCurrentClassLogger();

		public static void ShowSuccess(TelerikNotification notificationReference, string message = "", bool autoHide = true)
		{
			Notify(notificationReference, "success", message, autoHide);
		}

		/// <summary>
		/// Shows two notifications: first a fixed hint to read the logs, then the message, or
		/// "Error" when the message is blank or whitespace.
		/// </summary>
		public static void ShowError(TelerikNotification notificationReference, string message = "", bool autoHide = true)
		{
			Notify(notificationReference, "error", "Please check the logs for details", autoHide);
			Notify(notificationReference, "error", !string.IsNullOrWhiteSpace(message) ? message : "Error", autoHide);
		}

		public static void ShowWarning(TelerikNotification notificationReference, string message = "", bool autoHide = true)
		{
			Notify(notificationReference, "warning", message, autoHide);
		}

		public static void Notify(
			TelerikNotification notificationReference, string type,
			string message = "", bool autoHide = true)
		{
			// Without a component there is nowhere to show the toast, so the message is only
			// written to the log.
			if (notificationReference == null)
			{
				logger.Warn($"Can't show the following notification with notificationReference being null: {type}, {message}");
				return;
			}

			// With autoHide the toast closes itself after 7000 ms and has no close button. Without
			// it, CloseAfter is 0 and the user closes the toast.
			NotificationModel notification = new()
			{
				Text = message,
				Closable = !autoHide,
				CloseAfter = autoHide ? 7000 : 0,
				ShowIcon = true
			};

			notificationReference.AnimationDuration = animationDuration;
			notificationReference.HorizontalPosition = NotificationHorizontalPosition.Center;
			notificationReference.VerticalPosition = NotificationVerticalPosition.Top;
			notificationReference.AnimationType = AnimationType.SlideRight;

			// Long texts are cut to 100 characters plus an ellipsis, so a 150-character message is
			// shown as 103 characters. The tracked model holds the shortened text.
			if (message.Length > maximumMessageLength)
			{
				notification.Text = message[..maximumMessageLength] + "...";
			}

			// The type selects both the CSS class on the component and the icon. A type other than
			// these three sets neither.
			switch (type)
			{
				case "success":
					notificationReference.Class = "notification-success";
					notification.Icon = "check";
					break;
				case "warning":
					notificationReference.Class = "notification-warning";
					notification.Icon = "bell";
					break;
				case "error":
					notificationReference.Class = "notification-error";
					notification.Icon = "cancel-outline";
					break;
			}

			notificationReference.Show(notification);
			notificationItems.Add(new NotificationItem { Notification = notification });
		}

		/// <summary>
		/// Setting CloseAfter to 1 on each tracked model makes it close almost at once. The list is
		/// then replaced, so later calls track only new notifications.
		/// </summary>
		public static void HideAll()
		{
			foreach (NotificationItem notification in notificationItems)
			{
				notification.Notification.Closable = false;
				notification.Notification.CloseAfter = 1;
			}

			notificationItems = new();
		}
	}
}
