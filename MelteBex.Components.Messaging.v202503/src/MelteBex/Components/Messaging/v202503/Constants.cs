/*
 * Fixed timings used by the messaging code: the pipe connect timeout, and how long a caller waits
 * for a request thread.
 */
namespace MelteBex.Components.Messaging.v202503 {
  public static class Constants {
    public static System.TimeSpan ConnectionTimeout => System.TimeSpan.FromSeconds(3);
    public static System.TimeSpan MessageTimeout => System.TimeSpan.FromSeconds(10);
    public static System.TimeSpan AddinCheckbackTime => System.TimeSpan.FromSeconds(30);
    public static string AddinBackendResponse => "Addin Backend started: ";
  }
}
