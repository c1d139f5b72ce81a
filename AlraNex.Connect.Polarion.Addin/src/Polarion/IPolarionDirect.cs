/*
 * Declares the direct server connection for this connector. It covers connecting, then browsing
 * projects, spaces, collections and documents keyed by project id, plus the inherited connection,
 * item lookup, server validation and disposal contracts.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using AlraNex.Connect.Common.ApiConnector.Contracts;
using AlraNex.Connect.Contract;
using AlraNex.Connect.Polarion.Components.RestApi.Documents;
using AlraNex.Connect.Polarion.Components.RestApi.Model;

namespace AlraNex.Connect.Polarion.Addin.Polarion;

public interface IPolarionDirect : IDirectServerConnection<string>, IItemLookupService<string>, IServerValidation, IDisposable
{
  Task<bool> ConnectAsync();
  Task<IReadOnlyCollection<CollectionItem>> GetCollectionsAsync(string projectId);
  /// <summary>
  /// Documents can be reached either from a collection item returned by GetCollectionsAsync or by
  /// project id and space name.
  /// </summary>
  Task<IReadOnlyCollection<DocumentItem>> GetDocumentsByCollectionAsync(CollectionItem collection);
  Task<IReadOnlyCollection<DocumentItem>> GetDocumentsBySpaceAsync(string projectId, string space, bool showRevision);
  Task<IProject<string>[]> GetProjectsAsync();
  Task<List<string>> GetSpacesAsync(string projectId);
}
