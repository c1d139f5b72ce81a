/*
 * Builds ModalOptions objects for the frontend's dialogs: single-button messages, input and
 * confirm dialogs with a Cancel button ahead of a primary button, and a loader. Each public
 * builder fills in its own fields and then passes the object through ConfigureDefaults.
 * ConfigureDefaults supplies the id, footer and delay values the builder left unset. Nothing is
 * displayed here; the caller renders the returned options.
 */
using System.Collections.Generic;
using System.Linq;
using AlraNex.EAAddin.Frontend.Pages.Models;

namespace AlraNex.EAAddin.Frontend.Services
{
	public class Modal
	{
		public static ModalOptions ShowSuccess(string title, string message, string buttonText = "Close")
		{
			return ConfigureSimple(title, message, buttonText);
		}

		public static ModalOptions ShowError(string title, string message, string buttonText = "Close")
		{
			return ConfigureSimple(title, message, buttonText);
		}

		/// <summary>
		/// This is the only builder that passes an id to ConfigureDefaults, so only input dialogs
		/// can receive a caller-chosen Id. The hasUserInput and placeholder values are copied
		/// through unchanged.
		/// </summary>
		public static ModalOptions ShowInput(
			string modalId, string title, string message, 
			string applyButtonText, string applyButtonTooltip, 
			bool hasUserInput = false, string placeholder = "")
		{
			ModalOptions options = new()
			{
				Title = title,
				Message = message,
				HasUserInput = hasUserInput,
				Placeholder = placeholder,
				Buttons = new List<Button>
				{
					new Button() { Text = "Cancel", Tooltip = "Close this dialog" },
					new Button() { Text = applyButtonText, Tooltip = applyButtonTooltip, IsPrimary = true }
				}
			};
			
			return ConfigureDefaults(options, modalId);
		}
		
		public static ModalOptions ShowConfirm(string title, string question, string primaryButtonText)
		{
			ModalOptions options = new()
			{
				Title = title,
				Message = question,
				Buttons = new List<Button>
				{
					new Button() { Text = "Cancel", Tooltip = "Closes this dialog" },
					new Button() { Text = primaryButtonText, IsPrimary = true }
				}
			};
			
			return ConfigureDefaults(options);
		}

		public static ModalOptions ShowLoader(string title, string message, int delay = 0)
		{
			ModalOptions options = new()
			{
				Title = title,
				Message = message,
				HasLoader = true,
				IsModal = true,
				HasFooter = true,
				Delay = delay
			};
			
			return ConfigureDefaults(options);
		}
		
		private static ModalOptions ConfigureDefaults(ModalOptions options, string id = null)
		{
			// An Id already set on the options is kept. The given id is used only when no Id is
			// set and one was supplied, so a null id leaves Id as it is.
			if (string.IsNullOrEmpty(options.Id) && id != null)
			{
				options.Id = id;
			}

			if (!options.Buttons.Any())
			{
				options.Buttons = new List<Button>();
			}

			// HasFooter and Delay are nullable. An unset footer becomes true and an unset delay
			// becomes 0, while values a builder set, such as ShowLoader's delay, are kept.
			if (!options.HasFooter.HasValue)
			{
				options.HasFooter = true;
			}

			if (!options.Delay.HasValue)
			{
				options.Delay = 0;
			}
			
			return options;
		}

		/// <summary>
		/// Shared by ShowSuccess and ShowError. It adds one primary button with the given text and
		/// uses "Message" as the title when the title is null or empty.
		/// </summary>
		private static ModalOptions ConfigureSimple(string title, string message, string buttonText)
		{
			ModalOptions options = new()
			{
				Title = !string.IsNullOrEmpty(title) ? title : "Message",
				Message = message,
				Buttons = new List<Button>
				{
					new Button() {Text = buttonText, IsPrimary = true}
				}	
			};

			return ConfigureDefaults(options);
		}
	}
}
