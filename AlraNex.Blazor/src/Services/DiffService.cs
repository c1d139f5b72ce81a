/*
 * Turns a DiffState into display strings: its ToString text is formatted by DiffHelper and then
 * split on ", ".
 */
using AlraNex.Backend.DataContracts.Utils;
using AlraNex.DiffAndMerge.DataContracts.Model;

namespace AlraNex.Blazor.Services;

public class DiffService
{
    public static List<string> GetDisplayValues(DiffState diffState)
    {
        return DiffHelper.FormatDiffStateString(diffState.ToString()).Split(", ").ToList();
    }
}
