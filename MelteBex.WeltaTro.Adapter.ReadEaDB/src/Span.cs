/// <summary>
/// A mutable value type with two public integer fields, Start and End.
/// </summary>
internal struct Span
{
  public int Start;
  public int End;
}
