using MelteBex.Components.EAAddinFramework.v202503.Contracts;
using MelteBex.Components.EAAddinFramework.v202503.Contracts.Types;
using MelteBex.Components.EAAddinFramework.v202503.Contracts.Types.Repository;
using MelteBex.Components.Messaging.v202503.Contracts;
using Attribute = MelteBex.Components.EAAddinFramework.v202503.Contracts.Types.Attribute;
using Guid = MelteBex.Components.EAAddinFramework.v202503.Contracts.Types.Guid;

namespace MelteBex.Components.EAAddinFramework.v202503.Addin;

public partial class RepositorySender : IExtendedRepository, IRepository
{
  /// <summary>
  /// Every call on this facade goes through this requester; the class keeps no model state of its
  /// own, so each read returns what the host answered at that moment.
  /// </summary>
  private readonly IMessageRequester mMessageRequester;
  /// <summary>
  /// The helper groups are created once in the constructor and shared for the lifetime of this
  /// sender.
  /// </summary>
  private readonly IDiagramFunctions mDiagramFunctions;
  private readonly IUpdateFunctions mUpdateFunctions;
  private readonly IAddFunctions mAddFunctions;
  private readonly IRemoveFunctions mRemoveFunctions;

  /// <summary>
  /// Exposed so callers can send requests that have no typed method here.
  /// </summary>
  public IMessageRequester MessageRequester => mMessageRequester;

  public IDiagramFunctions Diagram => mDiagramFunctions;

  public IUpdateFunctions Update => mUpdateFunctions;

  public IAddFunctions Add => mAddFunctions;

  /// <summary>
  /// Remove functions.
  /// </summary>
  public IRemoveFunctions Remove => mRemoveFunctions;

  /// <summary>
  /// Create a new Api-Repository object and setup a message requester.
  /// </summary>
  /// <param name="requester">Message requester instance.</param>
  public RepositorySender(IMessageRequester requester)
  {
    // The requester is stored before the helper groups are built, because each helper calls back
    // into this instance.
    this.mMessageRequester = requester;

    // Each helper receives this instance, so helper calls and direct calls end up as the same
    // named request messages.
    this.mRemoveFunctions = new RemoveFunctions(this);
    this.mUpdateFunctions = new UpdateFunctions(this);
    this.mAddFunctions = new AddFunctions(this);
    // DiagramFunctions only needs the IRepository surface, so it is handed the interface view of
    // this instance.
    this.mDiagramFunctions = new DiagramFunctions(this);
  }

  /// <summary>
  /// Get a handle to the main EA-window.
  /// </summary>
  /// <returns>Handle to EA window.</returns>
  public HWnd GetEAhWnd()
  {
    // The answer type given here must match what the host sends back under this message name.
    return this.MessageRequester.Request<HWnd>(MessageNames.GetEAhWnd);
  }

  /// <summary>
  /// Get connection string for currently open model.
  /// </summary>
  /// <returns>Connection string for open project.</returns>
  public string GetConnectionString()
  {
    return this.MessageRequester.Request<string>(MessageNames.GetConnectionString);
  }

  /// <summary>
  /// Get the version of the EA-API.
  /// </summary>
  /// <returns>Version number of EA API.</returns>
  public int GetLibraryVersion()
  {
    return this.MessageRequester.Request<int>(MessageNames.GetLibraryVersion);
  }

  /// <summary>
  /// Get the EA Edition (Professional, Corporate, Ultimate and other).
  /// </summary>
  /// <returns>Edition of EA.</returns>
  public string GetEAEdition()
  {
    return this.MessageRequester.Request<string>(MessageNames.GetEAEdition);
  }

  /// <summary>
  /// Get the EA Edition (Ultimate and other).
  /// </summary>
  /// <returns>Edition of EA.</returns>
  public string GetEAEditionEx()
  {
    return this.MessageRequester.Request<string>(MessageNames.GetEAEditionEx);
  }

  /// <summary>
  /// Get the instance-GUID for the current open connection.
  /// </summary>
  /// <returns>GUID of current Repository connection.</returns>
  public string GetInstanceGUID()
  {
    return this.MessageRequester.Request<string>(MessageNames.GetInstanceGUID);
  }

  /// <summary>
  /// Get the project GUID.
  /// </summary>
  /// <returns>Project guid.</returns>
  public string GetProjectGUID()
  {
    return this.MessageRequester.Request<string>(MessageNames.GetProjectGUID);
  }

  /// <summary>
  /// Get a collection of open models.
  /// </summary>
  /// <returns>Collection of open models.</returns>
  public GuidCollection GetModels()
  {
    // Answers come back as GUIDs, not as full model objects.
    return this.MessageRequester.Request<GuidCollection>(MessageNames.GetModels);
  }

  /// <summary>
  /// Get the selected package in the EA project-browser.
  /// </summary>
  /// <param name="options">Readonly status.</param>
  /// <returns>Selected package.</returns>
  public Package GetTreeSelectedPackage(AnswerOptions options)
  {
    // The options travel with the request, and the host decides from them whether the answer is
    // read-only.
    return this.MessageRequester.Request<Package>(MessageNames.GetTreeSelectedPackage, options);
  }

  /// <summary>
  /// Get the current active diagram.
  /// </summary>
  /// <param name="options">Readonly status.</param>
  /// <returns>The current active diagram.</returns>
  public Diagram GetCurrentDiagram(AnswerOptions options)
  {
    return this.MessageRequester.Request<Diagram>(MessageNames.GetCurrentDiagram, options);
  }

  /// <summary>
  /// Get EA-object by GUID.
  /// </summary>
  /// <param name="item">GUID item request containing parent obj-type.</param>
  /// <returns>A pointer to the object, null otherwise.</returns>
  public EAObject GetObjForGuid(GuidItem item)
  {
    // The GuidItem carries the object type, so the host knows which kind of object to look up.
    return this.MessageRequester.Request<EAObject>(MessageNames.GetObjForGuid, item);
  }

  /// <summary>
  /// Get EA-object by ID.
  /// </summary>
  /// <param name="item">ID item request containing parent obj-type.</param>
  /// <returns>A pointer to the object, null otherwise.</returns>
  public EAObject GetObjForId(IdItem item)
  {
    // An ID only means something together with its object type, so the IdItem carries both.
    return this.MessageRequester.Request<EAObject>(MessageNames.GetObjForId, item);
  }

  /// <summary>
  /// Get EA-attribute by ID.
  /// </summary>
  /// <param name="id">Attribute ID.</param>
  /// <returns>Attribute.</returns>
  public Attribute GetAttributeById(ID id)
  {
    return this.MessageRequester.Request<Attribute>(MessageNames.GetAttributeById, id);
  }

  /// <summary>
  /// Get EA-attribute by GUID.
  /// </summary>
  /// <param name="guid">Attribute GUID.</param>
  /// <returns>Attribute.</returns>
  public Attribute GetAttributeByGuid(Guid guid)
  {
    return this.MessageRequester.Request<Attribute>(MessageNames.GetAttributeByGuid, guid);
  }

  /// <summary>
  /// Get EA-connector by ID.
  /// </summary>
  /// <param name="id">Connector ID.</param>
  /// <returns>Connector.</returns>
  public Connector GetConnectorById(ID id)
  {
    return this.MessageRequester.Request<Connector>(MessageNames.GetConnectorById, id);
  }

  /// <summary>
  /// Get EA-connector by GUID.
  /// </summary>
  /// <param name="guid">Connector GUID.</param>
  /// <returns>Connector.</returns>
  public Connector GetConnectorByGuid(Guid guid)
  {
    return this.MessageRequester.Request<Connector>(MessageNames.GetConnectorByGuid, guid);
  }

  /// <summary>
  /// Get EA-diagram by ID.
  /// </summary>
  /// <param name="id">Diagram ID.</param>
  /// <returns>Diagram.</returns>
  public Diagram GetDiagramById(ID id)
  {
    return this.MessageRequester.Request<Diagram>(MessageNames.GetDiagramById, id);
  }

  /// <summary>
  /// Get EA-diagram by GUID.
  /// </summary>
  /// <param name="guid">Diagram GUID.</param>
  /// <returns>Diagram.</returns>
  public Diagram GetDiagramByGuid(Guid guid)
  {
    return this.MessageRequester.Request<Diagram>(MessageNames.GetDiagramByGuid, guid);
  }

  /// <summary>
  /// Get EA-element by ID.
  /// </summary>
  /// <param name="id">Element ID.</param>
  /// <returns>Element.</returns>
  public Element GetElementById(ID id)
  {
    return this.MessageRequester.Request<Element>(MessageNames.GetElementById, id);
  }

  /// <summary>
  /// Get EA-element by GUID.
  /// </summary>
  /// <param name="guid">Element GUID.</param>
  /// <returns>Element.</returns>
  public Element GetElementByGuid(Guid guid)
  {
    return this.MessageRequester.Request<Element>(MessageNames.GetElementByGuid, guid);
  }

  /// <summary>
  /// Get EA-method by ID.
  /// </summary>
  /// <param name="id">Method ID.</param>
  /// <returns>Method.</returns>
  public Method GetMethodById(ID id)
  {
    return this.MessageRequester.Request<Method>(MessageNames.GetMethodById, id);
  }

  /// <summary>
  /// Get EA-method by GUID.
  /// </summary>
  /// <param name="guid">Method GUID.</param>
  /// <returns>Method.</returns>
  public Method GetMethodByGuid(Guid guid)
  {
    return this.MessageRequester.Request<Method>(MessageNames.GetMethodByGuid, guid);
  }

  /// <summary>
  /// Get EA-package by ID.
  /// </summary>
  /// <param name="id">Package ID.</param>
  /// <returns>Package.</returns>
  public Package GetPackageById(ID id)
  {
    return this.MessageRequester.Request<Package>(MessageNames.GetPackageById, id);
  }

  /// <summary>
  /// Get EA-package by GUID.
  /// </summary>
  /// <param name="guid">Package GUID.</param>
  /// <returns>Package.</returns>
  public Package GetPackageByGuid(Guid guid)
  {
    return this.MessageRequester.Request<Package>(MessageNames.GetPackageByGuid, guid);
  }

  /// <summary>
  /// Get selected object in the browser.
  /// </summary>
  /// <param name="options">Readonly status.</param>
  /// <returns>Object.</returns>
  public EAObject GetTreeSelectedObject(AnswerOptions options)
  {
    // This asks for the selection in the project browser and not the diagram; GetContextItem asks
    // for the host's context item instead.
    return this.MessageRequester.Request<EAObject>(MessageNames.GetTreeSelectedObject, options);
  }

  /// <summary>
  /// Get context item.
  /// </summary>
  /// <param name="options">Readonly status.</param>
  /// <returns>Object.</returns>
  public EAObject GetContextItem(AnswerOptions options)
  {
    return this.MessageRequester.Request<EAObject>(MessageNames.GetContextItem, options);
  }

  /// <summary>
  /// Open a model.
  /// </summary>
  /// <param name="connectionString">Connection string for the model.</param>
  /// <returns>True on success, otherwise false.</returns>
  public bool OpenFile(string connectionString)
  {
    // A false answer means the host did not open the model; nothing is thrown here for that.
    return this.MessageRequester.Request<bool>(MessageNames.OpenFile, connectionString);
  }

  /// <summary>
  /// Close a model.
  /// </summary>
  public void CloseFile()
  {
    // Untyped request: no answer is read, so a failure shows up only if the requester reports it.
    this.MessageRequester.Request(MessageNames.CloseFile);
  }

  /// <summary>
  /// Open a diagram.
  /// </summary>
  public void OpenDiagram(ID id)
  {
    this.MessageRequester.Request(MessageNames.OpenDiagram, id);
  }

  /// <summary>
  /// Close a diagram.
  /// </summary>
  /// <param name="id">The diagram id.</param>
  public void CloseDiagram(ID id)
  {
    this.MessageRequester.Request(MessageNames.CloseDiagram, id);
  }

  /// <summary>
  /// Close all diagrams.
  /// </summary>
  /// <returns>Collection of diagram GUIDs.</returns>
  public GuidCollection CloseAllDiagrams()
  {
    // The answer lists the GUIDs of the diagrams that were closed.
    return this.MessageRequester.Request<GuidCollection>(MessageNames.CloseAllDiagrams);
  }

  /// <summary>
  /// Reload a diagram.
  /// </summary>
  /// <param name="id">EA-diagram ID to the diagram to reload.</param>
  public void ReloadDiagram(ID id)
  {
    this.MessageRequester.Request(MessageNames.ReloadDiagram, id);
  }

  /// <summary>
  /// Refresh every visible diagram window.
  /// </summary>
  /// <param name="fullReload">Reload diagrams as well.</param>
  public void RefreshOpenDiagrams(bool fullReload)
  {
    // False refreshes the open windows only; true reloads the diagrams as well.
    this.MessageRequester.Request(MessageNames.RefreshOpenDiagrams, fullReload);
  }

  /// <summary>
  /// Save the diagram object.
  /// </summary>
  /// <param name="id">EA-Diagram ID to the diagram to save.</param>
  public void SaveDiagram(ID id)
  {
    this.MessageRequester.Request(MessageNames.SaveDiagram, id);
  }

  /// <summary>
  /// Save all diagrams.
  /// </summary>
  public void SaveAllDiagrams()
  {
    this.MessageRequester.Request(MessageNames.SaveAllDiagrams);
  }

  /// <summary>
  /// Reload project.
  /// </summary>
  /// <returns>True if the reload worked.</returns>
  public bool ReloadProject()
  {
    // Diagrams and objects fetched before the reload may no longer match the host's model
    // afterwards.
    return this.MessageRequester.Request<bool>(MessageNames.ReloadProject);
  }

  /// <summary>
  /// Reload package with open diagrams.
  /// </summary>
  /// <param name="id">ID of the package.</param>
  public void ReloadPackage(ID id)
  {
    this.MessageRequester.Request(MessageNames.ReloadPackage, id);
  }

  /// <summary>
  /// Show item in project view.
  /// </summary>
  /// <param name="item">The item to show.</param>
  public void ShowInProjectView(GuidItem item)
  {
    this.MessageRequester.Request(MessageNames.ShowInProjectView, item);
  }

  /// <summary>
  /// Clear the output tab.
  /// </summary>
  /// <param name="tab">The output tab to clear.</param>
  public void ClearOutput(OutputTab tab)
  {
    this.MessageRequester.Request(MessageNames.ClearOutput, tab);
  }

  /// <summary>
  /// Create an output tab.
  /// </summary>
  /// <param name="tab">The output tab to create.</param>
  public void CreateOutputTab(OutputTab tab)
  {
    this.MessageRequester.Request(MessageNames.CreateOutputTab, tab);
  }

  /// <summary>
  /// Ensure the output-tab is visible.
  /// </summary>
  /// <param name="tab">The output tab to ensure visible.</param>
  public void EnsureOutputVisible(OutputTab tab)
  {
    this.MessageRequester.Request(MessageNames.EnsureOutputVisible, tab);
  }

  /// <summary>
  /// Remove an output-tab.
  /// </summary>
  /// <param name="tab">The output tab to remove.</param>
  public void RemoveOutputTab(OutputTab tab)
  {
    this.MessageRequester.Request(MessageNames.RemoveOutputTab, tab);
  }

  /// <summary>
  /// Write a message to an output.
  /// </summary>
  /// <param name="tab">The output tab to write to.</param>
  public void WriteOutput(OutputTab tab)
  {
    // The text to write travels inside the OutputTab message, so the tab must be created before
    // writing to it.
    this.MessageRequester.Request(MessageNames.WriteOutput, tab);
  }

  /// <summary>
  /// Get EA-object by GUID.
  /// </summary>
  /// <param name="guid">Object GUID.</param>
  /// <returns>A pointer to the object, null otherwise.</returns>
  public EAObject GetObjByGuid(Guid guid)
  {
    // Unlike GetObjForGuid, only the GUID is sent and no object type, so the host has to resolve
    // the kind itself.
    return this.MessageRequester.Request<EAObject>(MessageNames.GetObjByGuid, guid);
  }

  /// <summary>
  /// Create a bit-image of the diagram.
  /// </summary>
  /// <param name="request">Diagram id with width, height, and file path.</param>
  /// <returns>True if successfully created.</returns>
  public bool PutDiagramImageToFile(DiagramImg request)
  {
    // The request carries the diagram id, image size and target path; false means the host did not
    // write the file.
    return this.MessageRequester.Request<bool>(MessageNames.PutDiagramImageToFile, request);
  }

  #region Add-Functions
  /// <summary>
  /// Add a new object to repository.
  /// </summary>
  /// <param name="request">Add-message containing the parent and new-object informations.</param>
  /// <returns>New created object information.</returns>
  public GuidItem Add_New(Add request)
  {
    // Every AddFunctions helper funnels into this one message, and only NewObjType tells the kinds
    // apart.
    return this.MessageRequester.Request<GuidItem>(MessageNames.Add_New, request);
  }

  /// <summary>
  /// Add new connector to repository.
  /// </summary>
  /// <param name="request">Add-message containing the parent and new-object informations.</param>
  /// <returns>New created object information.</returns>
  public GuidItem Add_Connector(AddConnector request)
  {
    // This is a separate message from Add_New, so connectors made here take a different request
    // shape than AddFunctions.Connector.
    return this.MessageRequester.Request<GuidItem>(MessageNames.Add_Connector, request);
  }

  #endregion

  #region Update-Functions
  /// <summary>
  /// Update a property.
  /// </summary>
  /// <param name="request">Property update message.</param>
  /// <returns>False to fail, True on success.</returns>
  public bool Update_Property(PropertyUpdate request)
  {
    // Changes a single property; Update_Object sends a whole object instead.
    return this.MessageRequester.Request<bool>(MessageNames.Update_Property, request);
  }

  /// <summary>
  /// Update tagged values to repository.
  /// </summary>
  /// <param name="request">Tagged values update message.</param>
  /// <returns>False to fail, True on success.</returns>
  public bool Update_TaggedValues(TaggedValuesUpdate request)
  {
    return this.MessageRequester.Request<bool>(MessageNames.Update_TaggedValues, request);
  }

  /// <summary>
  /// Update parameters to repository.
  /// </summary>
  /// <param name="request">Update parameters message.</param>
  /// <returns>False to fail, True on success.</returns>
  public bool Update_Parameters(ParametersUpdate request)
  {
    return this.MessageRequester.Request<bool>(MessageNames.Update_Parameters, request);
  }

  /// <summary>
  /// Update an object to repository.
  /// </summary>
  /// <param name="request">Data-object into repository object.</param>
  /// <returns>False to fail, True on success.</returns>
  public bool Update_Object(ObjUpdate request)
  {
    // All typed UpdateFunctions helpers end here after converting their object with ToUpdate.
    return this.MessageRequester.Request<bool>(MessageNames.Update_Object, request);
  }
  #endregion

  #region Remove-Functions

  /// <summary>
  /// Delete an object from the repository.
  /// </summary>
  /// <param name="request">ID-Item request containing parent obj-type.</param>
  /// <returns>On success, false to fail.</returns>
  public bool RemoveObj(EAObject request)
  {
    // All RemoveFunctions helpers end here after converting their object to an EAObject.
    return this.MessageRequester.Request<bool>(MessageNames.RemoveObj, request);
  }
  #endregion

  #region Diagram-Functions

  /// <summary>
  /// Get collection of objects that represent the diagram-object that is selected.
  /// </summary>
  /// <returns>Collection of ID:s.</returns>
  public IdCollection Diagram_GetSelectedObjects()
  {
    // The answer holds IDs only; the objects themselves have to be fetched separately.
    return this.MessageRequester.Request<IdCollection>(MessageNames.Diagram_GetSelectedObjects);
  }

  /// <summary>
  /// Get the selected connector in the currently opened diagram.
  /// </summary>
  /// <returns>Selected connector.</returns>
  public Connector Diagram_GetSelectedConnector()
  {
    return this.MessageRequester.Request<Connector>(MessageNames.Diagram_GetSelectedConnector);
  }

  /// <summary>
  /// Set a selected connector in the currently opened diagram.
  /// </summary>
  /// <param name="request">Connector to set as selected in diagram.</param>
  /// <returns>Success state.</returns>
  public bool Diagram_SetSelectedConnector(ID request)
  {
    // The answer is the host's success state, and the rules for false are the host's.
    return this.MessageRequester.Request<bool>(MessageNames.Diagram_SetSelectedConnector, request);
  }

  /// <summary>
  /// Set one or more objects as selected in the currently opened diagram.
  /// </summary>
  /// <param name="request">Collection of IDs representing the diagram-objects to select.</param>
  /// <returns>Success state.</returns>
  public bool Diagram_SetSelectedObjects(IdCollection request)
  {
    return this.MessageRequester.Request<bool>(MessageNames.Diagram_SetSelectedObjects, request);
  }
  #endregion
}
