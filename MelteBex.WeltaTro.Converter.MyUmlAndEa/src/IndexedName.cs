/*
 * Builds a name from a fixed base plus a running counter that starts at zero and only grows
 * through IncrementCounter.
 */
using MelteBex.WeltaTro.Contracts.Extensions;

internal class IndexedName
{
    private readonly string _varName;
    private int _ctr;
    private readonly int _max;

    public string CounterText => _ctr.ToInvariantString();

    public bool IsDeep => _max > 1;

    public string BaseName => _varName;

    public IndexedName(string varName, int max = 0)
    {
        _varName = varName;
        _max = max;
    }

    public string BuildName()
    {
        // A max below 1 turns numbering off; e.g. base "v", max 2, one increment gives "v1".
        if (_max < 1)
            return BaseName;

        return BaseName + CounterText;
    }

    public void IncrementCounter()
    {
        _ctr++;
    }
}
