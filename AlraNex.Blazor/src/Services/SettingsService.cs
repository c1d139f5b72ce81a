/*
 * Wraps the application's file-backed settings for typed get, set and remove by key. It can also
 * store the active session as the default session in JSON form.
 */
using System;
using AlraNex.Blazor.Models;
using AlraNex.Backend.DataContracts.Models.Database;
using AlraNex.Backend.Implementation.Manager.Settings;
using Newtonsoft.Json;

namespace AlraNex.Blazor.Services
{
   public class SettingsService
   {
      private readonly SettingsFileBackend _settings;

      private readonly BlazorAppContext blazorAppContext;

      public SettingsService(BlazorAppContext blazorAppContext)
      {
         this.blazorAppContext = blazorAppContext;
         _settings = blazorAppContext.Context.Settings;
      }
      
      public void SaveCurrentAsDefaultSession()
      {
         var session = blazorAppContext.SessionFileManager.GetActiveSessionContext();
         // With no active session, nothing is saved.
         if (session != null)
         {
            // Saves only if every configuration is either output-version or of a type shown in the
            // UI; an empty list passes.
            if (session.ConfigurationList.TrueForAll(configItem => configItem.DiffAndMergeVersion == DiffAndMergeVersion.Output || configItem.Type.VisibleInUI))
            {
               // The session is serialized with Json.NET and stored under the key defaultSession.
               var s = JsonConvert.SerializeObject(new SerializableSession(session));
               Put("defaultSession", s);
            }
         }
      }
      
      public T Get<T>(string key)
      {
         return _settings.Get<T>(key);
      }
      
      public void Put(string key, object value)
      {
         _settings.Set(key, value);
      }
      
      public void RemoveItem(string key)
      {
         _settings.Remove(key);
      }
   }
}
