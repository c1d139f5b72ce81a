/*
 * Exposes the EA repository of the running add-in to other processes over a named pipe. The
 * constructor creates a message responder on a fixed pipe name and subscribes OnRequested, which
 * hands each incoming message to HandleRequest. HandleRequest picks one public method by the
 * message's Target string and lets RequestHandlingExtensions unpack the payload and pack the
 * result. The public methods read or change the live repository held by the shared EAComBase
 * wrapper, turning COM objects into pipe contract types with ToPipe, ToEAObject and the collection
 * helpers. Most members use null-conditional access, so a missing wrapper or repository gives
 * null, false, -1 or no action instead of an exception.
 */
#region StyleCopタグ
#pragma warning disable SA1402 // FileMayOnlyContainASingleType
#pragma warning disable SA1649 // File name must match first type name
#endregion
using System;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;

using EA;
using MelteBex.Components.EAAddinFramework.v202503.Contracts;
using MelteBex.Components.EAAddinFramework.v202503.Contracts.Types.Repository;
using MelteBex.Components.EAAddinFramework.v202503.Contracts.Types;
using MelteBex.Components.EAAddinFramework.v202503.Proxy;
using MelteBex.Components.EAAddinFramework.v202503.Proxy.Pipe;
using MelteBex.Components.Messaging.v202503.Contracts;
using Pipe = MelteBex.Components.EAAddinFramework.v202503.Proxy.Pipe;
using IRepository = MelteBex.Components.EAAddinFramework.v202503.Contracts.IRepository;
using Package = MelteBex.Components.EAAddinFramework.v202503.Contracts.Types.Repository.Package;
using Connector = MelteBex.Components.EAAddinFramework.v202503.Contracts.Types.Connector;
using Element = MelteBex.Components.EAAddinFramework.v202503.Contracts.Types.Element;
using Repository = EA.Repository;
using Message = MelteBex.Components.Messaging.v202503.Contracts.Message;
using MessageExtensions = MelteBex.Components.Messaging.v202503.Contracts.MessageExtensions;
using RequestHandlingExtensions = MelteBex.Components.Messaging.v202503.Contracts.RequestHandlingExtensions;
using GuidItem = MelteBex.Components.EAAddinFramework.v202503.Contracts.Types.GuidItem;
using Diagram = MelteBex.Components.EAAddinFramework.v202503.Contracts.Types.Diagram;
using Attribute = MelteBex.Components.EAAddinFramework.v202503.Contracts.Types.Attribute;
using Method = MelteBex.Components.EAAddinFramework.v202503.Contracts.Types.Method;
using OutputTab = MelteBex.Components.EAAddinFramework.v202503.Contracts.Types.Repository.OutputTab;
using ID = MelteBex.Components.EAAddinFramework.v202503.Contracts.Types.ID;
using ObjectType = MelteBex.Components.EAAddinFramework.v202503.Contracts.Types.ObjectType;
using EAComBase = MelteBex.Components.EAAddinFramework.Proxy.EAComBase;
#region
/// <summary>
/// Implements IRepository twice over: callers in this process can call the public methods directly,
/// and pipe clients reach the same methods through the Target names in HandleRequest.
/// </summary>
class RepositoryRequestHandler : IRepository
{
    /// <summary>
    /// Wrapper whose Repository property is the entry point for every repository call here; most
    /// members treat both it and its Repository as possibly null.
    /// </summary>
    private readonly EAComBase _EA;
    /// <summary>
    /// Created once in the constructor and never replaced, so Responder always returns the same
    /// instance.
    /// </summary>
    private readonly IMessageResponder pipeServer;
    public IMessageResponder Responder
    {
        get { return pipeServer; }
    }

    /// <summary>
    /// The responder is created and OnRequested attached before the constructor returns, so every
    /// request the responder raises through HandleRequest reaches this instance.
    /// </summary>
    public RepositoryRequestHandler(EAComBase ea)
    {
        _EA = ea;

        pipeServer = new MelteBex.Components.Messaging.v202503.Contracts.Pipe.MessageResponder(MelteBex.Components.EAAddinFramework.v202503.Constants.EAPipeServerName);
        Responder.HandleRequest += OnRequested;
    }

    /// <summary>
    /// Writes the built reply back into the event arguments, which is how the responder gets the
    /// answer to send to the client.
    /// </summary>
    private void OnRequested(object sender, RequestResponseEventArgs e)
    {
        e.Response = HandleRequest(e.Request);
    }

    /// <summary>
    /// Dispatches on the exact Target string (C# string switch, case-sensitive). The type arguments
    /// given to HandleRequestWith match the handler's payload type, its result type, or both; for
    /// example Diagram_SetSelectedConnector reads an ID payload and returns a bool, while
    /// GetConnectionString takes no payload and returns a string.
    /// </summary>
    private Message HandleRequest(Message request)
    {
        switch (request.Target)
        {
            case "Diagram_SetSelectedConnector": return RequestHandlingExtensions.HandleRequestWith<ID, bool>(request, Diagram_SetSelectedConnector);
            case "Diagram_SetSelectedObjects": return RequestHandlingExtensions.HandleRequestWith<IdCollection, bool>(request, Diagram_SetSelectedObjects);
            case "ReloadPackage": return RequestHandlingExtensions.HandleRequestWith<ID>(request, ReloadPackage);
            case "RefreshOpenDiagrams": return RequestHandlingExtensions.HandleRequestWith<bool>(request, RefreshOpenDiagrams);
            case "ShowInProjectView": return RequestHandlingExtensions.HandleRequestWith<GuidItem>(request, ShowInProjectView);
            case "ClearOutput": return RequestHandlingExtensions.HandleRequestWith<OutputTab>(request, ClearOutput);
            case "CreateOutputTab": return RequestHandlingExtensions.HandleRequestWith<OutputTab>(request, CreateOutputTab);
            case "EnsureOutputVisible": return RequestHandlingExtensions.HandleRequestWith<OutputTab>(request, EnsureOutputVisible);
            case "RemoveOutputTab": return RequestHandlingExtensions.HandleRequestWith<OutputTab>(request, RemoveOutputTab);
            case "WriteOutput": return RequestHandlingExtensions.HandleRequestWith<OutputTab>(request, WriteOutput);
            case "CloseFile": return RequestHandlingExtensions.HandleRequestWith(request, CloseFile);
            case "OpenFile": return RequestHandlingExtensions.HandleRequestWith<string, bool>(request, OpenFile);
            case "GetConnectionString": return RequestHandlingExtensions.HandleRequestWith<string>(request, GetConnectionString);
            case "GetModels": return RequestHandlingExtensions.HandleRequestWith<GuidCollection>(request, GetModels);
            case "GetTreeSelectedPackage": return RequestHandlingExtensions.HandleRequestWith<AnswerOptions, Package>(request, GetTreeSelectedPackage);
            case "GetTreeSelectedObject": return RequestHandlingExtensions.HandleRequestWith<AnswerOptions, EAObject>(request, GetTreeSelectedObject);
            case "GetContextItem": return RequestHandlingExtensions.HandleRequestWith<AnswerOptions, EAObject>(request, GetContextItem);
            case "GetInstanceGUID": return RequestHandlingExtensions.HandleRequestWith<string>(request, GetInstanceGUID);
            case "GetProjectGUID": return RequestHandlingExtensions.HandleRequestWith<string>(request, GetProjectGUID);
            case "GetCurrentDiagram": return RequestHandlingExtensions.HandleRequestWith<AnswerOptions, Diagram>(request, GetCurrentDiagram);
            case "GetDiagramById": return RequestHandlingExtensions.HandleRequestWith<ID, Diagram>(request, GetDiagramById);
            case "OpenDiagram": return RequestHandlingExtensions.HandleRequestWith<ID>(request, OpenDiagram);
            case "CloseDiagram": return RequestHandlingExtensions.HandleRequestWith<ID>(request, CloseDiagram);
            case "CloseAllDiagrams": return RequestHandlingExtensions.HandleRequestWith<GuidCollection>(request, CloseAllDiagrams);
            case "ReloadDiagram": return RequestHandlingExtensions.HandleRequestWith<ID>(request, ReloadDiagram);
            case "SaveDiagram": return RequestHandlingExtensions.HandleRequestWith<ID>(request, SaveDiagram);
            case "SaveAllDiagrams": return RequestHandlingExtensions.HandleRequestWith(request, SaveAllDiagrams);
            case "GetDiagramByGuid": return RequestHandlingExtensions.HandleRequestWith<MelteBex.Components.EAAddinFramework.v202503.Contracts.Types.Guid, Diagram>(request, GetDiagramByGuid);
            case "GetEAhWnd": return RequestHandlingExtensions.HandleRequestWith<HWnd>(request, GetEAhWnd);
            case "PutDiagramImageToFile": return RequestHandlingExtensions.HandleRequestWith<DiagramImg, bool>(request, PutDiagramImageToFile);
            case "GetElementById": return RequestHandlingExtensions.HandleRequestWith<ID, Element>(request, GetElementById);
            case "GetElementByGuid": return RequestHandlingExtensions.HandleRequestWith<MelteBex.Components.EAAddinFramework.v202503.Contracts.Types.Guid, Element>(request, GetElementByGuid);
            case "GetPackageById": return RequestHandlingExtensions.HandleRequestWith<ID, Package>(request, GetPackageById);
            case "GetPackageByGuid": return RequestHandlingExtensions.HandleRequestWith<MelteBex.Components.EAAddinFramework.v202503.Contracts.Types.Guid, Package>(request, GetPackageByGuid);
            case "GetMethodById": return RequestHandlingExtensions.HandleRequestWith<ID, Method>(request, GetMethodById);
            case "GetMethodByGuid": return RequestHandlingExtensions.HandleRequestWith<MelteBex.Components.EAAddinFramework.v202503.Contracts.Types.Guid, Method>(request, GetMethodByGuid);
            case "GetAttributeByGuid": return RequestHandlingExtensions.HandleRequestWith<MelteBex.Components.EAAddinFramework.v202503.Contracts.Types.Guid, Attribute>(request, GetAttributeByGuid);
            case "GetAttributeById": return RequestHandlingExtensions.HandleRequestWith<ID, Attribute>(request, GetAttributeById);
            case "GetConnectorByGuid": return RequestHandlingExtensions.HandleRequestWith<MelteBex.Components.EAAddinFramework.v202503.Contracts.Types.Guid, Connector>(request, GetConnectorByGuid);
            case "GetConnectorById": return RequestHandlingExtensions.HandleRequestWith<ID, Connector>(request, GetConnectorById);
            case "GetObjForGuid": return RequestHandlingExtensions.HandleRequestWith<GuidItem, EAObject>(request, GetObjForGuid);
            case "GetObjForId": return RequestHandlingExtensions.HandleRequestWith<IdItem, EAObject>(request, GetObjForId);
            case "GetObjByGuid": return RequestHandlingExtensions.HandleRequestWith<MelteBex.Components.EAAddinFramework.v202503.Contracts.Types.Guid, EAObject>(request, GetObjByGuid);
            case "GetEAEdition": return RequestHandlingExtensions.HandleRequestWith<string>(request, GetEAEdition);
            case "GetEAEditionEx": return RequestHandlingExtensions.HandleRequestWith<string>(request, GetEAEditionEx);
            case "GetLibraryVersion": return RequestHandlingExtensions.HandleRequestWith<int>(request, GetLibraryVersion);
            case "ReloadProject": return RequestHandlingExtensions.HandleRequestWith<bool>(request, ReloadProject);
            case "Diagram_GetSelectedObjects": return RequestHandlingExtensions.HandleRequestWith<IdCollection>(request, Diagram_GetSelectedObjects);
            case "Diagram_GetSelectedConnector": return RequestHandlingExtensions.HandleRequestWith<Connector>(request, Diagram_GetSelectedConnector);
            case "Update_Object": return RequestHandlingExtensions.HandleRequestWith<ObjUpdate, bool>(request, Update_Object);
            case "Update_Property": return RequestHandlingExtensions.HandleRequestWith<PropertyUpdate, bool>(request, Update_Property);
            case "Update_TaggedValues": return RequestHandlingExtensions.HandleRequestWith<TaggedValuesUpdate, bool>(request, Update_TaggedValues);
            case "Update_Parameters": return RequestHandlingExtensions.HandleRequestWith<ParametersUpdate, bool>(request, Update_Parameters);
            case "Add_New": return RequestHandlingExtensions.HandleRequestWith<Add, GuidItem>(request, Add_New);
            case "Add_Connector": return RequestHandlingExtensions.HandleRequestWith<AddConnector, GuidItem>(request, Add_Connector);
            case "RemoveObj": return RequestHandlingExtensions.HandleRequestWith<EAObject, bool>(request, RemoveObj);
        }

        // Any Target not listed above falls through here and is answered with a
        // NotImplementedException instead of a result.
        return MessageExtensions.RespondWith<NotImplementedException>(request, new NotImplementedException());
    }

    #region Pipe requests
    /// <summary>
    /// The ?. chain yields null when either the wrapper or its repository is missing; the next two
    /// getters follow the same rule.
    /// </summary>
    public string GetConnectionString()
    {
        return _EA?.Repository?.ConnectionString;
    }

    public string GetInstanceGUID()
    {
        return _EA?.Repository?.InstanceGUID;
    }

    public string GetProjectGUID()
    {
        return _EA?.Repository?.ProjectGUID;
    }

    public GuidCollection GetModels()
    {
        // Models is read once so the null check and the conversion use the same collection object.
        var models = _EA?.Repository?.Models;
        // Only members of Models that are EA.Package are kept; each is turned into a GUID item
        // from its PackageGUID and its converted ObjectType.
        return models == null ? null : ObjectConversionExtensions.ToGuidCollection(models.OfType<EA.Package>(), prm => prm.PackageGUID, prm => prm.ObjectType.ToPipe());
    }

    public Package GetTreeSelectedPackage(AnswerOptions prm)
    {
        // If the wrapper or repository is null the whole chain short-circuits and ToPipe is not
        // called; with both present, ToPipe receives whatever GetTreeSelectedPackage returns. The
        // ById and ByGuid getters below follow the same pattern, passing the payload's Options
        // where the call takes them.
        return _EA?.Repository?.GetTreeSelectedPackage().ToPipe(prm);
    }

    public Diagram GetCurrentDiagram(AnswerOptions prm)
    {
        return _EA?.Repository?.GetCurrentDiagram().ToPipe(prm);
    }

    public Element GetElementById(ID prm)
    {
        return _EA?.Repository?.GetElementByID(prm.Value).ToPipe(prm.Options);
    }

    public Element GetElementByGuid(MelteBex.Components.EAAddinFramework.v202503.Contracts.Types.Guid prm)
    {
        return _EA?.Repository?.GetElementByGuid(prm.Value).ToPipe(prm.Options);
    }

    public Package GetPackageById(ID prm)
    {
        return _EA?.Repository?.GetPackageByID(prm.Value).ToPipe(prm.Options);
    }

    public Package GetPackageByGuid(MelteBex.Components.EAAddinFramework.v202503.Contracts.Types.Guid prm)
    {
        return _EA?.Repository?.GetPackageByGuid(prm.Value).ToPipe(prm.Options);
    }

    public Diagram GetDiagramById(ID prm)
    {
        return _EA?.Repository?.GetDiagramByID(prm.Value).ToPipe(prm.Options);
    }

    public Diagram GetDiagramByGuid(MelteBex.Components.EAAddinFramework.v202503.Contracts.Types.Guid prm)
    {
        // The as cast ends the null-conditional chain, so ToPipe on the next line is called even
        // when the lookup returned null or something other than an EA.Diagram.
        var diag = _EA?.Repository?.GetDiagramByGuid(prm.Value) as EA.Diagram;
        return diag.ToPipe(prm.Options);
    }

    public EAObject GetTreeSelectedObject(AnswerOptions prm)
    {
        var repository = _EA?.Repository;
        // A null repository gives null directly; otherwise the raw tree selection, whatever type
        // it is, goes to ToEAObject with the caller's options.
        return repository == null ? null : ObjectConversionExtensions.ToEAObject(repository.GetTreeSelectedObject(), prm);
    }

    /// <summary>
    /// The method, attribute and connector getters call ToPipe without options, so the payload's
    /// Options play no part in their result.
    /// </summary>
    public Method GetMethodById(ID prm)
    {
        return _EA?.Repository?.GetMethodByID(prm.Value).ToPipe();
    }

    public Method GetMethodByGuid(MelteBex.Components.EAAddinFramework.v202503.Contracts.Types.Guid prm)
    {
        return _EA?.Repository?.GetMethodByGuid(prm.Value).ToPipe();
    }

    public Attribute GetAttributeByGuid(MelteBex.Components.EAAddinFramework.v202503.Contracts.Types.Guid prm)
    {
        return _EA?.Repository?.GetAttributeByGuid(prm.Value).ToPipe();
    }

    public Attribute GetAttributeById(ID prm)
    {
        return _EA?.Repository?.GetAttributeByID(prm.Value).ToPipe();
    }

    public Connector GetConnectorByGuid(MelteBex.Components.EAAddinFramework.v202503.Contracts.Types.Guid prm)
    {
        return _EA?.Repository?.GetConnectorByGuid(prm.Value).ToPipe();
    }

    public Connector GetConnectorById(ID prm)
    {
        return _EA?.Repository?.GetConnectorByID(prm.Value).ToPipe();
    }

    public void ReloadPackage(ID prm)
    {
        _EA?.Repository?.ReloadPackage(prm.Value);
    }

    public void RefreshOpenDiagrams(bool prm)
    {
        _EA?.Repository?.RefreshOpenDiagrams(prm);
    }

    public void ShowInProjectView(GuidItem prm)
    {
        // Resolves the target by its ObjType and GUID through the string overload of GetObj; an
        // unsupported type or failed lookup gives null and nothing is shown.
        var elem = GetObj(prm.ObjType, prm.Guid);
        if (elem != null)
        {
            _EA?.Repository?.ShowInProjectView(elem);
        }
    }

    public void ClearOutput(OutputTab prm)
    {
        _EA?.Repository?.ClearOutput(prm.Name);
    }

    public void CreateOutputTab(OutputTab prm)
    {
        _EA?.Repository?.CreateOutputTab(prm.Name);
    }

    public void EnsureOutputVisible(OutputTab prm)
    {
        _EA?.Repository?.EnsureOutputVisible(prm.Name);
    }

    public void RemoveOutputTab(OutputTab prm)
    {
        _EA?.Repository?.RemoveOutputTab(prm.Name);
    }

    /// <summary>
    /// Name selects the output tab, Text is the line written, and Id is passed on as the third
    /// argument.
    /// </summary>
    public void WriteOutput(OutputTab prm)
    {
        _EA?.Repository?.WriteOutput(prm.Name, prm.Text, prm.Id);
    }

    public void CloseFile()
    {
        _EA?.Repository?.CloseFile();
    }

    public bool OpenFile(string prm)
    {
        // Comparing with true turns a null result (no wrapper or repository) into false, so the
        // pipe answer is always a plain bool.
        return _EA?.Repository?.OpenFile(prm) == true;
    }

    public EAObject GetContextItem(AnswerOptions prm)
    {
        // Stays null when there is no repository, and that null is still passed to ToEAObject
        // below.
        object contextItem = null;
        _EA?.Repository?.GetContextItem(out contextItem);

        return ObjectConversionExtensions.ToEAObject(contextItem, prm);
    }

    public void OpenDiagram(ID prm)
    {
        _EA?.Repository?.OpenDiagram(prm.Value);
    }

    public void CloseDiagram(ID prm)
    {
        _EA?.Repository?.CloseDiagram(prm.Value);
    }

    /// <summary>
    /// Closes open diagrams one by one by repeatedly closing whichever diagram is current, and
    /// returns the GUIDs of those it closed. Example: with diagrams A and B open and A current, A
    /// is closed and recorded, then B becomes current and is closed and recorded, then no diagram
    /// is current and the result is [A, B].
    /// </summary>
    public GuidCollection CloseAllDiagrams()
    {
        var itms = new GuidCollection();
        // Holds the GUID closed in the previous pass; the loop ends when the current diagram's
        // GUID equals it, so a diagram that stays current after CloseDiagram is recorded once and
        // the loop cannot spin on it.
        var lastDiagramGuid = string.Empty;

        var dia = _EA?.Repository?.GetCurrentDiagram();

        // Stops on either no current diagram or the same diagram returned twice in a row.
        while (dia != null && dia.DiagramGUID != lastDiagramGuid)
        {
            _EA?.Repository?.CloseDiagram(dia.DiagramID);
            itms.Items.Add(new GuidItem() { Guid = dia.DiagramGUID, ObjType = MelteBex.Components.EAAddinFramework.v202503.Contracts.Types.ObjectType.otDiagram });

            lastDiagramGuid = dia.DiagramGUID;

            // Re-reads the current diagram after each close, because closing one tab changes which
            // diagram the repository reports as current.
            dia = _EA?.Repository?.GetCurrentDiagram();
        }

        return itms;
    }

    public void ReloadDiagram(ID prm)
    {
        _EA?.Repository?.ReloadDiagram(prm.Value);
    }

    public void SaveDiagram(ID prm)
    {
        _EA?.Repository?.SaveDiagram(prm.Value);
    }

    public void SaveAllDiagrams()
    {
        _EA?.Repository?.SaveAllDiagrams();
    }

    /// <summary>
    /// Finds the process named EA that owns the thread this code runs on, and returns that
    /// process's main window handle as an int.
    /// </summary>
    public HWnd GetEAhWnd()
    {
        // The OS id of the calling thread; matching it against each process's thread list
        // identifies the EA process hosting this code.
        var ourThreadId = AppDomain.GetCurrentThreadId();
        var processes = Process.GetProcesses();
        // Every running process is listed and, for those named exactly EA, its threads are
        // scanned; the first process containing our thread id is taken.
        var process = processes.FirstOrDefault(candidate => (candidate.ProcessName == "EA") && candidate.Threads.OfType<ProcessThread>().Any(thread => thread.Id == ourThreadId));

        // No match gives IntPtr.Zero, so the returned Value is 0.
        var handle = process == null ? IntPtr.Zero : process.MainWindowHandle;
        return new HWnd() { Value = handle.ToInt32() };
    }

    public EAObject GetObjForGuid(GuidItem prm)
    {
        // The GUID overload of GetObj resolves by object type; ToEAObject then converts the
        // result, or the null it gives for an unknown type or missing object.
        return ObjectConversionExtensions.ToEAObject(GetObj(prm.ObjType, prm.Guid), prm.Options);
    }

    public EAObject GetObjForId(IdItem prm)
    {
        return ObjectConversionExtensions.ToEAObject(GetObj(prm.ObjType, prm.Id), prm.Options);
    }

    /// <summary>
    /// Looks up a bare GUID without knowing its type by trying package, diagram, element,
    /// attribute, method and connector lookups in that order; the first non-null result is
    /// converted, so if more than one lookup matches, the earlier type in this order wins.
    /// </summary>
    public EAObject GetObjByGuid(MelteBex.Components.EAAddinFramework.v202503.Contracts.Types.Guid prm)
    {
        object eaObject = _EA?.Repository?.GetPackageByGuid(prm.Value);

        if (eaObject == null)
        {
            eaObject = _EA?.Repository?.GetDiagramByGuid(prm.Value);
        }

        if (eaObject == null)
        {
            eaObject = _EA?.Repository?.GetElementByGuid(prm.Value);
        }

        if (eaObject == null)
        {
            eaObject = _EA?.Repository?.GetAttributeByGuid(prm.Value);
        }

        if (eaObject == null)
        {
            eaObject = _EA?.Repository?.GetMethodByGuid(prm.Value);
        }

        if (eaObject == null)
        {
            eaObject = _EA?.Repository?.GetConnectorByGuid(prm.Value);
        }

        return ObjectConversionExtensions.ToEAObject(eaObject, prm.Options);
    }

    /// <summary>
    /// Exports a diagram to an image file through the project interface and returns true when the
    /// diagram was found and the export call returned.
    /// </summary>
    public bool PutDiagramImageToFile(DiagramImg prm)
    {
        var res = false;

        // Without a project interface, or when the GUID does not resolve to an EA.Diagram, nothing
        // is exported and false is returned.
        var pro = _EA?.Repository?.GetProjectInterface();
        if (pro != null)
        {
            var diag = _EA?.Repository?.GetDiagramByGuid(prm.Guid);
            if (diag is EA.Diagram dia)
            {
                // Records before exporting whether the diagram already had an open tab; a null
                // repository makes the comparison false, so needsClosing becomes true.
                bool needsClosing = !(_EA?.Repository?.IsTabOpen(dia.Name) > 0);

                // The format argument is 0 when ExportAsWmf is set and 1 otherwise.
                pro.PutDiagramImageToFile(prm.Guid, prm.FileName, prm.ExportAsWmf ? 0 : 1);
                res = true;

                // Closes the diagram afterwards only when its tab was not open before the export,
                // so tabs the user had open are left as they were.
                if (needsClosing)
                {
                    _EA?.Repository?.CloseDiagram(dia.DiagramID);
                }
            }
        }

        return res;
    }

    public string GetEAEdition()
    {
        // EAEdition is turned into its enum name text; null when the wrapper or repository is
        // missing. GetEAEditionEx below does the same for EAEditionEx.
        return _EA?.Repository?.EAEdition.ToString();
    }

    public string GetEAEditionEx()
    {
        return _EA?.Repository?.EAEditionEx.ToString();
    }

    public int GetLibraryVersion()
    {
        // -1 stands for "no repository", since the null-conditional chain yields null and ??
        // replaces it.
        return _EA?.Repository?.LibraryVersion ?? -1;
    }

    public bool ReloadProject()
    {
        // Each link of the chain may be null; any null, or a false from ReloadProject, makes the
        // result false.
        return _EA?.Repository?.GetProjectInterface()?.ReloadProject() == true;
    }

    /// <summary>
    /// The update payload applies itself to the repository; the repository passed may be null when
    /// the wrapper or its repository is missing.
    /// </summary>
    public bool Update_Object(ObjUpdate prm)
    {
        return prm.Update(_EA?.Repository);
    }

    public bool Update_Property(PropertyUpdate prm)
    {
        return prm.Update(_EA?.Repository);
    }

    /// <summary>
    /// Looks up the owner of the tagged values by ParentObjType and ParentGuid and applies
    /// prm.TaggedValues to it; returns false when the type is not one of the five handled below or
    /// the owner is not found.
    /// </summary>
    public bool Update_TaggedValues(TaggedValuesUpdate prm)
    {
        bool res = false;

        switch (prm.ParentObjType)
        {
            case ObjectType.otPackage:
                {
                    var pak = _EA?.Repository?.GetPackageByGuid(prm.ParentGuid);
                    if (pak != null)
                    {
                        // A package's tagged values live on its Element, so a package without one
                        // leaves the result false.
                        if (pak.Element != null)
                        {
                            // We use the Update in the Object (Element) Update!
                            res = Pipe.ConverterExtensions.Update(pak.Element, prm.TaggedValues, null);
                        }
                    }
                }
                break;
            case ObjectType.otAttribute:
                {
                    var att = _EA?.Repository?.GetAttributeByGuid(prm.ParentGuid);
                    if (att != null)
                    {
                        res = Pipe.ConverterExtensions.Update(att, prm.TaggedValues, null);
                    }
                }
                break;
            case ObjectType.otElement:
                {
                    var ele = _EA?.Repository?.GetElementByGuid(prm.ParentGuid);
                    if (ele != null)
                    {
                        res = Pipe.ConverterExtensions.Update(ele, prm.TaggedValues, null);
                    }
                }

                break;
            case ObjectType.otMethod:
                {
                    var met = _EA?.Repository?.GetMethodByGuid(prm.ParentGuid);
                    if (met != null)
                    {
                        res = Pipe.ConverterExtensions.Update(met, prm.TaggedValues, null);
                    }
                }
                break;

            case ObjectType.otConnector:
                {
                    var con = _EA?.Repository?.GetConnectorByGuid(prm.ParentGuid);
                    if (con != null)
                    {
                        res = Pipe.ConverterExtensions.Update(con, prm.TaggedValues, null);
                    }
                }
                break;
        }

        return res;
    }

    /// <summary>
    /// The method lookup result, null included, goes straight to the converter's Update together
    /// with the new parameter list.
    /// </summary>
    public bool Update_Parameters(ParametersUpdate prm)
    {
        var met = _EA?.Repository?.GetMethodByGuid(prm.ParentGuid);
        return Pipe.ConverterExtensions.Update(met, prm.Parameters, null);
    }

    /// <summary>
    /// _EA must be non-null here and in Add_Connector and RemoveObj: these accesses have no
    /// null-conditional operator, so a null _EA throws before the converter runs.
    /// </summary>
    public GuidItem Add_New(Add prm)
    {
        return Pipe.ConverterExtensions.Add(prm, _EA.Repository);
    }

    public GuidItem Add_Connector(AddConnector prm)
    {
        return Pipe.ConverterExtensions.Add(prm, _EA.Repository);
    }

    public bool RemoveObj(EAObject prm)
    {
        return Pipe.Converter.RemoveObj(prm, _EA.Repository);
    }

    /// <summary>
    /// Returns the element ids of the objects selected on the current diagram, or an empty
    /// collection rather than null when no diagram is current.
    /// </summary>
    public IdCollection Diagram_GetSelectedObjects()
    {
        var dia = _EA?.Repository?.GetCurrentDiagram();

        // OfType keeps only EA.DiagramObject entries, and each is reduced to its ElementID, not to
        // the diagram object itself.
        return dia != null ? ObjectConversionExtensions.ToIdCollection(dia.SelectedObjects.OfType<EA.DiagramObject>(), prm => prm.ElementID) : new IdCollection();
    }

    public Connector Diagram_GetSelectedConnector()
    {
        var dia = _EA?.Repository?.GetCurrentDiagram();

        // Null when no diagram is current; otherwise ToPipe is called on SelectedConnector as it
        // is, which may itself be null.
        return dia?.SelectedConnector.ToPipe();
    }

    /// <summary>
    /// Selects one connector, found by id, on the current diagram; returns false without changes
    /// when there is no current diagram or the connector is not found.
    /// </summary>
    public bool Diagram_SetSelectedConnector(ID prm)
    {
        EA.Diagram dia = _EA?.Repository?.GetCurrentDiagram();
        EA.Connector conn = _EA?.Repository?.GetConnectorByID(prm.Value);
        if (dia != null && conn != null)
        {
            dia.SelectedConnector = conn;
            // Update is called after setting SelectedConnector, so the new selection is applied to
            // the diagram before true is returned.
            dia.Update();
            return true;
        }

        return false;
    }

    /// <summary>
    /// Replaces the current diagram's selection with the given element ids; returns false only when
    /// no diagram is current, and an empty Ids list just clears the selection.
    /// </summary>
    public bool Diagram_SetSelectedObjects(IdCollection prm)
    {
        EA.Diagram dia = _EA?.Repository?.GetCurrentDiagram();
        if (dia != null)
        {
            // Deletes from the last index down so the indices still to delete do not shift; with
            // three selected objects the order is 2, 1, 0.
            for (var i = dia.SelectedObjects.Count - 1; i >= 0; i--)
            {
                dia.SelectedObjects.Delete((short)i);
            }

            foreach (var id in prm.Ids)
            {
                // Each selected object is added by its id as text with an empty type string.
                dia.SelectedObjects.AddNew(id.ToString(), string.Empty);
            }

            // Update is called after both the clearing and the adding, so the new selection is
            // applied to the diagram in one step.
            dia.Update();

            return true;
        }

        return false;
    }
    #endregion

    /// <summary>
    /// Resolves an object by type and numeric id. Returns null when there is no repository or the
    /// type is not one of those listed; otherwise the return is whatever the matching repository
    /// lookup gives.
    /// </summary>
    private object GetObj(ObjectType prm, int prn)
    {
        object o = _EA?.Repository;

        if (o == null)
        {
            return null;
        }

        switch (prm)
        {
            case ObjectType.otDiagram:
                o = _EA?.Repository.GetDiagramByID(prn);
                break;
            case ObjectType.otConnector:
                o = _EA?.Repository.GetConnectorByID(prn);
                break;
            case ObjectType.otElement:
                o = _EA?.Repository.GetElementByID(prn);
                break;
            // Models and packages are both looked up as packages.
            case ObjectType.otModel:
            case ObjectType.otPackage:
                o = _EA?.Repository.GetPackageByID(prn);
                break;
            case ObjectType.otAttribute:
                o = _EA?.Repository.GetAttributeByID(prn);
                break;
            case ObjectType.otMethod:
                o = _EA?.Repository.GetMethodByID(prn);
                break;
            // Any other type, diagrams of other kinds included, gives null rather than a guess.
            default:
                o = null;
                break;
        }

        return o;
    }


    /// <summary>
    /// Same mapping as the id overload above, but each branch uses the GUID lookup for that type;
    /// used by ShowInProjectView and GetObjForGuid.
    /// </summary>
    private object GetObj(ObjectType prm, string prn)
    {
        object o = _EA?.Repository;

        if (o == null)
        {
            return null;
        }

        switch (prm)
        {
            case ObjectType.otDiagram:
                o = _EA?.Repository.GetDiagramByGuid(prn);
                break;
            case ObjectType.otConnector:
                o = _EA?.Repository.GetConnectorByGuid(prn);
                break;
            case ObjectType.otElement:
                o = _EA?.Repository.GetElementByGuid(prn);
                break;
            case ObjectType.otModel:
            case ObjectType.otPackage:
                o = _EA?.Repository.GetPackageByGuid(prn);
                break;
            case ObjectType.otAttribute:
                o = _EA?.Repository.GetAttributeByGuid(prn);
                break;
            case ObjectType.otMethod:
                o = _EA?.Repository.GetMethodByGuid(prn);
                break;
            default:
                o = null;
                break;
        }

        return o;
    }
}
#endregion
