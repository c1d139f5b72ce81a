/*
 * Builds a string-keyed work-item link, casting both KeyWorkItem ends to string before passing
 * them, the suspect flag and type name to the base.
 */
using AlraNex.Connect.Common.ApiConnector.Models;
using AlraNex.Connect.Polarion.Components.RestApi.Contract;

namespace AlraNex.Connect.Polarion.WeltaTro.Adapter.ApiConnector.Models
{
    public class RestPolarionRelation : ItemRelation<string>
    {
        public RestPolarionRelation(KeyWorkItem sourceKey, KeyWorkItem targetKey, bool isSuspect, string relationShipTypeName)
            : base((string)sourceKey, (string)targetKey, isSuspect, relationShipTypeName)
        {
        }
    }
}
