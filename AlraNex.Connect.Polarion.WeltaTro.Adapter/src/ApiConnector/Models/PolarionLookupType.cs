/*
 * Adapts the shared lookup type to string keys, with "enumerations" as its API type.
 */
using AlraNex.Connect.Common.ApiConnector.Models;

namespace AlraNex.Connect.Polarion.WeltaTro.Adapter.ApiConnector.Models
{
    public class PolarionLookupType<TLookupValue> : LookupType<string, TLookupValue>
    {
        /// <summary>
        /// Key is the text form of the inherited Id.
        /// </summary>
        public override string Key => Id.ToString();

        public override string ApiType => "enumerations";
    }
}
