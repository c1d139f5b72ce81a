/*
 * Holds the filter length limit both as a number and as text, so the two must be changed together.
 */
namespace AlraNex.Configuration.Shared;

public static class Filters
{
   public const int MaxFilterLength = 100;
   public const string MaxFilterLengthString = "100";
}
