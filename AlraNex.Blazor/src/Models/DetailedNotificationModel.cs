/*
 * Extends a Telerik notification with a list of detail lines and an optional link. The text and
 * details come either from given strings or from an exception, whose message becomes the text and
 * whose nested exceptions become the details.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelteBex.WeltaTro.Adapter.ReadEaDB.Exceptions;
using Telerik.Blazor.Components;

namespace AlraNex.Blazor.Models
{
   public class DetailedNotificationModel : NotificationModel
   {
      public IEnumerable<string> Details { get; }

      public DisplayUrl Url { get; private set; }

      public DetailedNotificationModel() { }

      public DetailedNotificationModel(Exception ex, DisplayUrl url = null)
      {
         // A null exception leaves Text, Url and Details unset, so Details stays null.
         if (ex == null) return;
         Url = url;
         Text = ex.Message;
         // Url is assigned first so that a release-notes link set while walking the inner
         // exceptions replaces it.
         Details = GetInnerExceptions(ex.InnerException);
      }

      public DetailedNotificationModel(string text, string detail, DisplayUrl url = null) : this(text, new[] { detail }, url) { }

      public DetailedNotificationModel(string text, IEnumerable<string> details, DisplayUrl url)
      {
         Url = url;
         Text = text;
         Details = details;
      }

      /// <summary>
      /// Flattens an exception chain into messages, outer first. An AggregateException is expanded
      /// into each of its inner exceptions, and because SelectMany is deferred, that branch runs
      /// only when Details is enumerated.
      /// </summary>
      private IEnumerable<string> GetInnerExceptions(Exception ex)
      {
         if (ex == null) return Enumerable.Empty<string>();

         if (ex is AggregateException aEx)
         {
            return aEx.InnerExceptions.SelectMany(inner => GetInnerExceptions(inner));
         }

         var text = ex.Message;
         if (ex is FatalRepositoryWriteException)
         {
            text += "\r\nModel can't be processed in .EAP format. More Information can be found in the release notes.";
            Url = new DisplayUrl("Release Notes", "https://help.meltebex.com/AlraNex/Release-4.0.html#alranex-40");
         }

         var inner = GetInnerExceptions(ex.InnerException);
         // Union also drops duplicate messages, so a message repeated along the chain appears
         // once.
         return Enumerable.Union(new[] { text }, inner);
      }
   }
}
