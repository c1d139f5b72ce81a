/*
 * Gives each repository request a constant message name taken with nameof from the IRepository
 * member of the same name, so whoever sends a request and the switch that receives it share one
 * spelling. Each constant's value equals its own identifier; for example, Add_New holds the text
 * "Add_New". Renaming an interface member renames its constant's value with it, and any receiver
 * comparing literal strings would then stop matching. Being const, every value is compiled into
 * each assembly that uses it, so a change only reaches callers that are rebuilt.
 */
using MelteBex.Components.EAAddinFramework.v202503.Contracts;

namespace MelteBex.Components.EAAddinFramework.v202503.Addin;

/// <summary>
/// Message targets of the repository requests: the <see cref="IRepository"/> member names, which
/// the proxy's RepositoryRequestHandler switches on.
/// </summary>
public static class MessageNames
{
  /// <summary>
  /// The values keep the underscores of the interface members, so this message is sent as
  /// "Add_Connector" and not "AddConnector". A string switch compares ordinally and
  /// case-sensitively, so only that exact spelling selects its branch.
  /// </summary>
  public const string Add_Connector = nameof(IRepository.Add_Connector);
  public const string Add_New = nameof(IRepository.Add_New);
  public const string ClearOutput = nameof(IRepository.ClearOutput);
  public const string CloseAllDiagrams = nameof(IRepository.CloseAllDiagrams);
  public const string CloseDiagram = nameof(IRepository.CloseDiagram);
  public const string CloseFile = nameof(IRepository.CloseFile);
  public const string CreateOutputTab = nameof(IRepository.CreateOutputTab);
  public const string Diagram_GetSelectedConnector = nameof(IRepository.Diagram_GetSelectedConnector);
  public const string Diagram_GetSelectedObjects = nameof(IRepository.Diagram_GetSelectedObjects);
  public const string Diagram_SetSelectedConnector = nameof(IRepository.Diagram_SetSelectedConnector);
  public const string Diagram_SetSelectedObjects = nameof(IRepository.Diagram_SetSelectedObjects);
  public const string EnsureOutputVisible = nameof(IRepository.EnsureOutputVisible);
  public const string GetAttributeByGuid = nameof(IRepository.GetAttributeByGuid);
  public const string GetAttributeById = nameof(IRepository.GetAttributeById);
  public const string GetConnectionString = nameof(IRepository.GetConnectionString);
  public const string GetConnectorByGuid = nameof(IRepository.GetConnectorByGuid);
  public const string GetConnectorById = nameof(IRepository.GetConnectorById);
  public const string GetContextItem = nameof(IRepository.GetContextItem);
  public const string GetCurrentDiagram = nameof(IRepository.GetCurrentDiagram);
  public const string GetDiagramByGuid = nameof(IRepository.GetDiagramByGuid);
  public const string GetDiagramById = nameof(IRepository.GetDiagramById);
  public const string GetEAEdition = nameof(IRepository.GetEAEdition);
  /// <summary>
  /// GetEAEdition and GetEAEditionEx are two distinct messages. Only the "Ex" suffix tells them
  /// apart, and a receiver must list both if it answers both.
  /// </summary>
  public const string GetEAEditionEx = nameof(IRepository.GetEAEditionEx);
  public const string GetEAhWnd = nameof(IRepository.GetEAhWnd);
  public const string GetElementByGuid = nameof(IRepository.GetElementByGuid);
  public const string GetElementById = nameof(IRepository.GetElementById);
  public const string GetInstanceGUID = nameof(IRepository.GetInstanceGUID);
  public const string GetLibraryVersion = nameof(IRepository.GetLibraryVersion);
  public const string GetMethodByGuid = nameof(IRepository.GetMethodByGuid);
  public const string GetMethodById = nameof(IRepository.GetMethodById);
  public const string GetModels = nameof(IRepository.GetModels);
  /// <summary>
  /// GetObjByGuid, GetObjForGuid and GetObjForId differ by a single word each. They are three
  /// separate messages, and each is tied to its own IRepository member by nameof.
  /// </summary>
  public const string GetObjByGuid = nameof(IRepository.GetObjByGuid);
  public const string GetObjForGuid = nameof(IRepository.GetObjForGuid);
  public const string GetObjForId = nameof(IRepository.GetObjForId);
  public const string GetPackageByGuid = nameof(IRepository.GetPackageByGuid);
  public const string GetPackageById = nameof(IRepository.GetPackageById);
  public const string GetProjectGUID = nameof(IRepository.GetProjectGUID);
  public const string GetTreeSelectedObject = nameof(IRepository.GetTreeSelectedObject);
  public const string GetTreeSelectedPackage = nameof(IRepository.GetTreeSelectedPackage);
  public const string OpenDiagram = nameof(IRepository.OpenDiagram);
  public const string OpenFile = nameof(IRepository.OpenFile);
  public const string PutDiagramImageToFile = nameof(IRepository.PutDiagramImageToFile);
  public const string RefreshOpenDiagrams = nameof(IRepository.RefreshOpenDiagrams);
  public const string ReloadDiagram = nameof(IRepository.ReloadDiagram);
  public const string ReloadPackage = nameof(IRepository.ReloadPackage);
  public const string ReloadProject = nameof(IRepository.ReloadProject);
  public const string RemoveObj = nameof(IRepository.RemoveObj);
  public const string RemoveOutputTab = nameof(IRepository.RemoveOutputTab);
  public const string SaveAllDiagrams = nameof(IRepository.SaveAllDiagrams);
  public const string SaveDiagram = nameof(IRepository.SaveDiagram);
  public const string ShowInProjectView = nameof(IRepository.ShowInProjectView);
  /// <summary>
  /// The four Update_ names are also separate messages. Each follows its own interface member, so
  /// adding another update member needs a new constant here as well.
  /// </summary>
  public const string Update_Object = nameof(IRepository.Update_Object);
  public const string Update_Parameters = nameof(IRepository.Update_Parameters);
  public const string Update_Property = nameof(IRepository.Update_Property);
  public const string Update_TaggedValues = nameof(IRepository.Update_TaggedValues);
  public const string WriteOutput = nameof(IRepository.WriteOutput);
}
