/*
 * Holds a label, an optional suffix that defaults to empty, and a delegate whose value is produced
 * only when it is invoked.
 */
using System;

internal class DeferredPropertySpec
{
    public string Label { get; set; }

    public Func<string> ValueProvider { get; set; }

    public string Suffix { get; set; }

    public DeferredPropertySpec(string label, Func<string> valueProvider, string suffix = "")
    {
        ValueProvider = valueProvider;
        Suffix = suffix;
        Label = label;
    }
}
