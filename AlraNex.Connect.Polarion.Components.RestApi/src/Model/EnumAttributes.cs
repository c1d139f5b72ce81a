/*
 * Holds an enumeration's name and its option list; Options is null until set.
 */
using AlraNex.Connect.Polarion.Components.RestApi.Contract;

namespace AlraNex.Connect.Polarion.Components.RestApi.Model;

public class EnumAttributes
{
    public EnumOption[] Options { get; set; }
    public string EnumName { get; set; }
}
