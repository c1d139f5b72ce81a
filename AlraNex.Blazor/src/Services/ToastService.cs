/*
 * Each method forwards its arguments over JS interop to a matching script function and awaits the
 * call. The arguments are a message, a title and an auto-hide flag, except for Clear, which sends
 * none. Any exception from the call is caught and logged as a warning with its message, so a toast
 * that fails to show does not interrupt the caller.
 */
using System.Threading.Tasks;

using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;
using AlraNex.Blazor.Models;

namespace AlraNex.Blazor.Services
{
   /// <summary>
   /// Shows toast messages through the browser-side AlraNex.Toasts script.
   /// </summary>
   public class ToastService
   {
      private readonly ILogger logger;
      private readonly BlazorAppContext blazorAppContext;

      public ToastService(BlazorAppContext blazorAppContext)
      {
         this.blazorAppContext = blazorAppContext;
         // The logger is created from the app context once per service instance.
         logger = blazorAppContext.CreateLogger<ToastService>();
      }

      /// <summary>
      /// Uses the default title Information; autoHide is passed to the script unchanged.
      /// </summary>
      public async Task Show(string message, string title = "Information", bool autoHide = true)
      {
         try
         {
            await blazorAppContext.JS.InvokeVoidAsync("AlraNex.Toasts.show", message, title, autoHide);
         }
         catch (System.Exception e)
         {
            // Interop failures are logged, not rethrown, so awaiting Show completes normally.
            logger.LogWarning(e, e.Message);
         }
      }

      /// <summary>
      /// Calls showSuccess with the default title Success.
      /// </summary>
      public async Task ShowSuccess(string message, string title = "Success", bool autoHide = true)
      {
         try
         {
            await blazorAppContext.JS.InvokeVoidAsync("AlraNex.Toasts.showSuccess", message, title, autoHide);
         }
         catch (System.Exception e)
         {
            logger.LogWarning(e, e.Message);
         }
      }

      /// <summary>
      /// Calls showWarning with the default title Warning.
      /// </summary>
      public async Task ShowWarning(string message, string title = "Warning", bool autoHide = true)
      {
         try
         {
            await blazorAppContext.JS.InvokeVoidAsync("AlraNex.Toasts.showWarning", message, title, autoHide);
         }
         catch (System.Exception e)
         {
            logger.LogWarning(e, e.Message);
         }
      }

      /// <summary>
      /// Errors are shown the same way; a failure to show one is only logged as a warning.
      /// </summary>
      public async Task ShowError(string message, string title = "Error", bool autoHide = true)
      {
         try
         {
            await blazorAppContext.JS.InvokeVoidAsync("AlraNex.Toasts.showError", message, title, autoHide);
         }
         catch (System.Exception e)
         {
            logger.LogWarning(e, e.Message);
         }
      }

      /// <summary>
      /// Clear sends no arguments and, like the other methods, logs rather than throws on failure.
      /// </summary>
      public async Task Clear()
      {
         try
         {
            await blazorAppContext.JS.InvokeVoidAsync("AlraNex.Toasts.clear");
         }
         catch (System.Exception e)
         {
            logger.LogWarning(e, e.Message);
         }
      }
   }
}
