using Microsoft.Extensions.Logging;

namespace AlraNex.Backend.Implementation
{
   /// <summary>
   /// Static holder for the process-wide logger factory; it must be set before any CreateLogger
   /// call.
   /// </summary>
   public class LogManager
   {
      /// <summary>
      /// The <see cref="ILoggerFactory"/> that has been set at startup of AlraNex.
      /// </summary>
      public static ILoggerFactory LoggerFactory { get; set; }

      /// <summary>
      /// Creates a logger within the specified <see cref="LoggerFactory"/> with the specified type name as category.
      /// </summary>
      /// <typeparam name="T"></typeparam>
      /// <returns></returns>
      public static ILogger CreateLogger<T>()
      {
         // Throws NullReferenceException if LoggerFactory has not been assigned at startup.
         return LoggerFactory.CreateLogger<T>();
      }

      /// <summary>
      /// Creates a logger within the specified <see cref="LoggerFactory"/> with the class name as category.
      /// </summary>
      /// <returns></returns>
      public static ILogger CreateLogger() => CreateLogger<LogManager>();

      /// <summary>
      /// Creates a logger within the specified <see cref="LoggerFactory"/> with the specified category.
      /// </summary>
      /// <returns></returns>
      public static ILogger CreateLogger(string category) => LoggerFactory.CreateLogger(category);
   }
}
