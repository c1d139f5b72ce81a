/*
 * Represents a Jama project as an item that produces an intermediate object builder tagged with
 * JamaType "Project". The identifier comes from an "ea_guid" field if present, otherwise from a
 * GUID derived from Key. Unlike JamaItem, it neither sets an originates-from-EA flag nor writes an
 * "ea_guid" tag. Sorting and display both use Name.
 */
using System.Diagnostics;
using System.Text.Json.Serialization;
using AlraNex.Connect.Common.ApiConnector.Contracts;
using AlraNex.Connect.Common.ApiConnector.Models;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;

namespace AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector.Models
{
    [DebuggerDisplay("Id: {Id}, Name: {Name}")]
    public class JamaProjectItem : ItemBase<int>, IIntermediateObjectItem
    {
        private const string JamaType = "Project";

        public JamaProjectItem(int projectId, string baseUrl) : base(projectId, baseUrl)
        {

        }

        public override string ApiType => "projects";

        public override string SortValue => Name;
        public override string DisplayName => Name;

        protected override Identifier UpdateIdentifier()
        {
            if (TryGetFieldValue("ea_guid", out var eaGuid))
            {
                _identifier = Identifier.Create(eaGuid.Value as string);
            }
            else
            {
                _identifier = Identifier.Create(GuidGenerator.GetGuid(Key));
            }

            return _identifier;
        }

        /// <summary>
        /// No default is given for overrideIdentifier here. A null override, or one with an empty
        /// Id, falls back to the identifier computed just before.
        /// </summary>
        public override IntermediateObjectBuilder CreateIntermediateObjectBuilder(Identifier? overrideIdentifier)
        {
            UpdateIdentifier();

            var resultBuilder = new IntermediateObjectBuilder(String.IsNullOrEmpty(overrideIdentifier?.Id) ? _identifier : overrideIdentifier);

            resultBuilder.MetaInfo.AddOrUpdateInfoTag("JamaType", JamaType);
            resultBuilder.MetaInfo.AddOrUpdateInfoTag("jama_id", Key);
            resultBuilder.MetaInfo.AddOrUpdateInfoTag("id", Id.ToString());

            return resultBuilder;
        }
    }
}
