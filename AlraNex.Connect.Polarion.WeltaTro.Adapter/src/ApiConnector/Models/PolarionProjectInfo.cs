/*
 * A project model whose display name is simply its inherited Name.
 */
using AlraNex.Connect.Common.ApiConnector.Contracts;
using AlraNex.Connect.Polarion.Components.RestApi.Model;

namespace AlraNex.Connect.Polarion.WeltaTro.Adapter.ApiConnector.Models;

public class PolarionProjectInfo : Project<string>
{
    public override string DisplayName => Name;
}
