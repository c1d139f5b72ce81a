/*
 * Wraps a Jama pick list as a lookup type whose options are PickListOption values. Its Key is the
 * numeric id as text.
 */
using System.Diagnostics;
using AlraNex.Connect.Common.ApiConnector.Contracts;
using AlraNex.Connect.Common.ApiConnector.Models;
using AlraNex.Connect.Jama.Components.OpenApi.Model;

namespace AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector.Models
{
    [DebuggerDisplay("Id: {Id}, Name: {Name}")]
    public class JamaLookupType : LookupType<int, PickListOption>
    {
        public JamaLookupType(PickList lookup)
        {
            Id = lookup.Id;
            Name = lookup.Name;
        }

        public override string Key => Id.ToString();

        public override string ApiType => "picklists";

    }

}
