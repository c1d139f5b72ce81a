/*
 * Holds the state of a progress indicator and notifies weakly held observers. Observers are
 * notified only when Start, Reset or NotifyObservers runs; setting a property alone raises
 * nothing.
 */
using System;

namespace AlraNex.Blazor.Models
{
   public class ProgressInfo
   {
      private readonly WeakEvent<EventArgs> _onValueChanged = new WeakEvent<EventArgs>();
      public event EventHandler<EventArgs> OnValueChanged
      {
         add => _onValueChanged.AddListener(value);
         remove => _onValueChanged.RemoveListener(value);
      }
      
      public float Value { get; set; }
      public string Text { get; set; }
      public string LinkUrl { get; set; }
      public string LinkText { get; set; }

      public bool IsAbortAllowed { get; internal set; }
      
      public bool HasError { get; set; }
      public ProgressInfo()
      {
         // New instances begin in the idle state: value 100, text Ready, no link and no error.
         Reset();
      }
      
      public void NotifyObservers()
      {
         _onValueChanged?.Raise(this, EventArgs.Empty);
      }

      public void Start(string text = "Starting up...")
      {
         IsAbortAllowed = true;
         Value = 5;
         Text = text;
         NotifyObservers();
      }
      
      /// <summary>
      /// Reset leaves IsAbortAllowed and LinkText as they are.
      /// </summary>
      public void Reset()
      {
         Value = 100;
         Text = "Ready";
         LinkUrl = "";
         HasError = false;
         NotifyObservers();
      }
   }
}
