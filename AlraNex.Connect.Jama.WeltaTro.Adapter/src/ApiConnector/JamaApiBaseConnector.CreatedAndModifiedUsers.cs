using AlraNex.Connect.Common.ApiConnector;
#if OTHER_VERSION // namespace exists nowhere
using AlraNex.Connect.Jama.Components.OpenApi.Apis;
#endif
using AlraNex.Connect.Jama.Components.OpenApi.Client;
using AlraNex.Connect.Jama.Components.OpenApi.Model;
using AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector.Models;
#if OTHER_VERSION // namespace exists nowhere
using AlraNex.Connect.Jama.WeltaTro.Adapter.Project;
#endif
using Nito.AsyncEx;
using System.Diagnostics.CodeAnalysis;
using System.Net.Http.Headers;

namespace AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector
{
    public abstract partial class JamaApiBaseConnector : ApiConnector<int, PickListOption>
    {
        /// <summary>
        /// Stamps both dates as UTC and resolves both user ids to user objects. An id not found in
        /// the user list still yields a placeholder user carrying that id, so CreatedBy and
        /// ModifiedBy are never left unset.
        /// </summary>
        private async Task AttachCreatedAndModifiedUsersByIdAsync(AlraNex.Connect.Common.ApiConnector.Contracts.IItemUserAndDate<int> item, DateTime createdOn, DateTime modifiedOn, int createdBy, int modifiedBy, CancellationToken cancellationToken)
        {
            // SpecifyKind relabels the kind without shifting the clock value, so the incoming
            // times must already be UTC.
            item.CreatedOn = DateTime.SpecifyKind(createdOn, DateTimeKind.Utc);
            item.ModifiedOn = DateTime.SpecifyKind(modifiedOn, DateTimeKind.Utc);

            // wait for users to be initialized before fetching them from dictionary
            await _userLoadedEvent.WaitAsync(cancellationToken).ConfigureAwait(false);

            if (_usersById.TryGetValue(createdBy, out var createdUser))
            {
                item.CreatedBy = createdUser;
            }
            else
            {
                // Unknown or removed users keep their id through a placeholder instead of null.
                item.CreatedBy = new JamaEmptyUser(createdBy);
            }
            if (_usersById.TryGetValue(modifiedBy, out var modifiedUser))
            {
                item.ModifiedBy = modifiedUser;
            }
            else
            {
                item.ModifiedBy = new JamaEmptyUser(modifiedBy);
            }
        }
    }
}
