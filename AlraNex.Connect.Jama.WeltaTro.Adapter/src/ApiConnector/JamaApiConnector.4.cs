using System.Collections.Immutable;
using System.Runtime.CompilerServices;

using AlraNex.Connect.Common.ApiConnector.Model.Items;
using AlraNex.Connect.Common.ApiConnector.Model.Projects;
using AlraNex.Connect.Jama.Components.OpenApi.ApiExtensions.Models;
using AlraNex.Connect.Jama.Components.OpenApi.Model;
using AlraNex.Connect.Jama.WeltaTro.Adapter.ApiExtensions;

namespace AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector
{
	/// <summary>
	/// Each method builds a fresh generated API client from the authentication provider's
	/// configuration and shares the PAGESIZE page size.
	/// </summary>
	public class JamaApiConnector : JamaApiBaseConnector
	{
		#region Projects

		/// <summary>
		/// Get all projects.
		/// </summary>
		/// <param name="cancellationToken">The cancellation token.</param>
		/// <returns>List of all projects.</returns>
		public async Task<ProjectDataListWrapper> GetProjectsAsync(CancellationToken cancellationToken = default)
		{
			// The configuration is fetched per call, so each request is made with the
			// configuration current at that moment.
			var openApiConfiguration = await _authenticationProvider.GetOpenApiConfigurationAsync(cancellationToken);
			var projectsAPI = new Components.OpenApi.Api.ProjectsApi(openApiConfiguration);

			// We should page this call in case there are many many projects

			int pageIndex = 0;
			var response = await projectsAPI.GetProjectsAsync(pageIndex, pageSize: PAGESIZE, cancellationToken: cancellationToken);

			// Loops until the pages read cover TotalResults. An empty result (TotalResults 0)
			// skips the loop. The loop only ends when EndIndex advances, so it relies on each page
			// growing EndIndex.
			while (response.Meta.PageInfo.EndIndex < response.Meta.PageInfo.TotalResults)
			{
				// EndIndex of the page just read becomes the next startAt, so pages chain without
				// gaps or overlap. If the server reports EndIndex as an inclusive index rather
				// than a count, one item repeats per page.
				pageIndex = response.Meta.PageInfo.EndIndex;

				var newResponse = await projectsAPI.GetProjectsAsync(pageIndex, pageSize: PAGESIZE, cancellationToken: cancellationToken);

				// Page info is replaced with the latest page's so the loop condition sees the new
				// EndIndex; the returned wrapper ends up carrying the last page's meta over all
				// accumulated data.
				response.Meta.PageInfo = newResponse.Meta.PageInfo;
				// Every page is appended into the first response's Data, so the caller gets one
				// list holding all projects.
				response.Data.AddRange(newResponse.Data);
			}

			return response;
		}

		/// <summary>
		/// Get Releases of a given project.
		/// </summary>
		/// <param name="projectId">The id of the project.</param>
		/// <param name="cancellationToken">The cancellation token.</param>
		/// <returns>List of releases within the given project.</returns>
		public async Task<ReleaseDataListWrapper> GetReleasesAsync(int projectId, CancellationToken cancellationToken = default)
		{
			var openApiConfiguration = await _authenticationProvider.GetOpenApiConfigurationAsync(cancellationToken);
			var releasesAPI = new Components.OpenApi.Api.ReleasesApi(openApiConfiguration);

			// We should page this call in case there are many many releases

			int pageIndex = 0;

			var response = await releasesAPI.GetReleasesAsync(projectId, pageIndex, pageSize: PAGESIZE, cancellationToken: cancellationToken);

			while (response.Meta.PageInfo.EndIndex < response.Meta.PageInfo.TotalResults)
			{
				// Same chaining as for projects: the next request starts where the previous page
				// ended.
				pageIndex = response.Meta.PageInfo.EndIndex;

				var newResponse = await releasesAPI.GetReleasesAsync(projectId, pageIndex, pageSize: PAGESIZE, cancellationToken: cancellationToken);

				// Keeps the loop condition current; the returned meta describes only the final
				// page.
				response.Meta.PageInfo = newResponse.Meta.PageInfo;
				response.Data.AddRange(newResponse.Data);
			}

			return response;
		}

		#endregion Projects

		#region Items

		/// <summary>
		/// Get an item.
		/// </summary>
		/// <param name="itemId">The id of the item to get.</param>
		/// <param name="cancellationToken">The cancellation token.</param>
		/// <returns>A list of items.</returns>
		public async Task<ItemDataWrapper> GetItemAsync(int itemId, CancellationToken cancellationToken = default)
		{
			var openApiConfiguration = await _authenticationProvider.GetOpenApiConfigurationAsync(cancellationToken);

			var itemsAPI = new Components.OpenApi.Api.ItemsApi(openApiConfiguration);

			return await itemsAPI.GetItem2Async(itemId, cancellationToken: cancellationToken);
		}

		/// <summary>
		/// Get a list of items.
		/// </summary>
		/// <param name="startAt">The index to start getting items from.</param>
		/// <param name="cancellationToken">The cancellation token.</param>
		/// <returns>A list of items.</returns>
		public async Task<ItemDataListWrapper> GetItemsAsync(int projectId, int startAt, CancellationToken cancellationToken = default)
		{
			// This call uses a default token for the configuration, so cancellation only reaches
			// the items request that follows.
			var openApiConfiguration = await _authenticationProvider.GetOpenApiConfigurationAsync(default);

			var itemsAPI = new Components.OpenApi.Api.ItemsApi(openApiConfiguration);

			// Returns a single page of PAGESIZE items from startAt; paging across pages is left to
			// the caller.
			return await itemsAPI.GetItemsAsync(projectId, startAt: startAt, pageSize: PAGESIZE, cancellationToken: cancellationToken);
		}

		/// <summary>
		/// Get a list of child items.
		/// </summary>
		/// <param name="itemId">The id of the parent item.</param>
		/// <param name="startAt">The index to start getting items from.</param>
		/// <param name="cancellationToken">The cancellation token.</param>
		/// <returns>A list of items.</returns>
		public async Task<ItemDataListWrapper> GetChildItemsAsync(int itemId, int startAt, CancellationToken cancellationToken = default)
		{
			var openApiConfiguration = await _authenticationProvider.GetOpenApiConfigurationAsync(cancellationToken);

			var itemsAPI = new Components.OpenApi.Api.ItemsApi(openApiConfiguration);

			// Single page of children from startAt; the caller must advance startAt to read
			// further.
			return await itemsAPI.GetChildItemsAsync(itemId, startAt: startAt, pageSize: PAGESIZE, cancellationToken: cancellationToken);
		}

		/// <summary>
		/// Update or post an item.
		/// </summary>
		/// <param name="itemId">The id of the item to update (-1 if new item).</param>
		/// <param name="projectId">The id of the project the item will go into.</param>
		/// <param name="itemTypeId">The item type id.</param>
		/// <param name="childItemType">The child item type id.</param>
		/// <param name="itemName">The item name.</param>
		/// <param name="description">The item description.</param>
		/// <param name="locationState">The location state.</param>
		/// <param name="cancellationToken">The cancellation token.</param>
		/// <returns>CreateRepose object.</returns>
		public async Task<CreatedResponse> UpdatePostItemAsync(int itemId, int projectId, int itemTypeId, int childItemType, string itemName, string description, string? locationState, string? locationParent, CancellationToken cancellationToken = default)
		{
			var openApiConfiguration = await _authenticationProvider.GetOpenApiConfigurationAsync(cancellationToken);

			var itemsAPI = new Components.OpenApi.Api.ItemsApi(openApiConfiguration);

			// The only fields that will be saved are "projectId", "fields", "location.parent"
			var itemPost = new PostData
			{
				ProjectId = projectId,
				ItemType = itemTypeId,
				ChildItemType = childItemType,
				Fields = new Dictionary<string, string>()
			};

			var itemPostData = new PostItemData() { Data = itemPost };

			// Name and Description are always written, replacing whatever the item held.
			itemPost.Fields["Name"] = itemName;
			itemPost.Fields["Description"] = description;

			// Only when location parent of an item will change, set this value.
			if (!string.IsNullOrEmpty(locationParent))
			{
				itemPost.Location = new Location
				{
					Parent = new Parent { Item = Convert.ToInt32(locationParent) }
				};
			}

			// Initial creation dont use locationState
			if ((itemId > 0) && !string.IsNullOrEmpty(locationState))
			{
				itemPost.Fields["globalId"] = locationState; // custom location id used for linking items
			}

			// Send update to the server (or create a new item)
			if (itemId < 0)
			{
				return await itemsAPI.PostItemAsync(projectId, itemPostData, cancellationToken);
			}
			else
			{
				return await itemsAPI.PutItemAsync(itemId, itemPostData, cancellationToken);
			}
		}

		#endregion Items

		#region resource types

		/// <summary>
		/// Get all available Resource Types.
		/// </summary>
		/// <param name="picklistId">The id of the pick list.</param>
		/// <param name="startAt">The index to start getting items from.</param>
		/// <param name="cancellationToken">The cancellation token.</param>
		/// <returns>A List of all avaialble Resource Types.</returns>
		public async Task<PickListOptionDataListWrapper> GetResourceTypesAsync(int picklistId, int startAt, CancellationToken cancellationToken = default)
		{
			var openApiConfiguration = await _authenticationProvider.GetOpenApiConfigurationAsync(cancellationToken);
			var picklistsAPI = new Components.OpenApi.Api.PicklistsApi(openApiConfiguration);
			// Single page of pick list options from startAt; further pages need further calls.
			return await picklistsAPI.GetPickListOptionsAsync(picklistId, startAt, pageSize: PAGESIZE, cancellationToken: cancellationToken);
		}

		#endregion resource types
	}
}
