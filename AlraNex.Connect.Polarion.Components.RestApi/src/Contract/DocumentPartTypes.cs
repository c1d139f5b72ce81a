/*
 * Lists the kinds of part a document can hold, with fixed numeric values from 0 to 7.
 */
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;
using NLog;
using MelteBex.WeltaTro.Contracts;

namespace AlraNex.Connect.Polarion.Components.RestApi.Contract;

public enum DocumentPartTypes
{
    Heading = 0,
    Normal = 1,
    Toc = 2,
    Wikiblock = 3,
    Workitem = 4,
    Pagebreak = 5,
    Table = 6,
    Tof = 7
}
