/*
 * Declares the repository operations: connection and identity queries, lookups, diagram and file
 * control, creation and updates, output tabs and diagram selection. Elements, packages,
 * connectors, attributes and methods each have a by-ID and a by-GUID lookup. Requests are wrapped
 * in small types such as ID, Types.Guid, AnswerOptions and the Types.Repository request classes.
 * IExtendedRepository builds on this contract.
 */
using System;
using MelteBex.Components.EAAddinFramework.Contracts.Types;

namespace MelteBex.Components.EAAddinFramework.Contracts
{
    public interface IRepository
    {
        string GetConnectionString();
    
        string GetInstanceGUID();
    
        string GetProjectGUID();
    
        GuidCollection GetModels();

        /// <summary>
        /// GetTreeSelectedPackage, GetCurrentDiagram, GetTreeSelectedObject and GetContextItem all
        /// take an AnswerOptions request.
        /// </summary>
        Types.Repository.Package GetTreeSelectedPackage(AnswerOptions request);
    
        Types.Diagram GetCurrentDiagram(AnswerOptions request);
    
        Element GetElementById(ID request);
    
        Element GetElementByGuid(Types.Guid request);
    
        Types.Repository.Package GetPackageById(ID request);
    
        Types.Repository.Package GetPackageByGuid(Types.Guid request);
    
        Types.Connector GetConnectorById(ID request);
    
        Types.Connector GetConnectorByGuid(Types.Guid request);
    
        Types.Attribute GetAttributeById(ID request);
    
        Types.Attribute GetAttributeByGuid(Types.Guid request);
    
        Method GetMethodById(ID request);
    
        Method GetMethodByGuid(Types.Guid request);
    
        EAObject GetTreeSelectedObject(AnswerOptions request);
    
        EAObject GetContextItem(AnswerOptions request);
    
        bool OpenFile(string request);
    
        void CloseFile();
    
        bool AnyUnsavedDiagram();
    
        void OpenDiagram(ID request);
    
        void CloseDiagram(ID request);
    
        void SaveDiagram(ID request);
    
        void ReloadDiagram(ID request);
    
        void SaveAllDiagrams();
    
        /// <summary>
        /// Unlike SaveAllDiagrams, this returns a GuidCollection.
        /// </summary>
        GuidCollection CloseAllDiagrams();
    
        /// <summary>
        /// There are three generic object lookups: by GuidItem, by IdItem and by a raw Types.Guid.
        /// Each returns EAObject.
        /// </summary>
        EAObject GetObjForGuid(GuidItem request);
    
        EAObject GetObjForId(IdItem request);
    
        EAObject GetObjByGuid(Types.Guid request);
    
        /// <summary>
        /// GetEAhWnd and GetEAProcessId return a window handle wrapper and a process ID as an int.
        /// </summary>
        HWnd GetEAhWnd();
    
        int GetEAProcessId();
    
        /// <summary>
        /// Add_New and Add_Connector return the new object as a GuidItem. Update_Property,
        /// Update_TaggedValues, Update_Parameters and Update_Object return bool.
        /// </summary>
        GuidItem Add_New(Types.Repository.Add request);
    
        GuidItem Add_Connector(Types.Repository.AddConnector request);
    
        bool Update_Property(Types.Repository.PropertyUpdate request);
    
        bool Update_TaggedValues(Types.Repository.TaggedValuesUpdate request);
    
        bool Update_Parameters(Types.Repository.ParametersUpdate request);
    
        bool Update_Object(Types.Repository.ObjUpdate request);
    
        bool RemoveObj(EAObject request);
    
        void ReloadPackage(ID request);
    
        void RefreshOpenDiagrams(bool request);
    
        void ShowInProjectView(GuidItem request);
    
        /// <summary>
        /// All five output-tab operations take the same OutputTab request type.
        /// </summary>
        void ClearOutput(Types.Repository.OutputTab request);
    
        void CreateOutputTab(Types.Repository.OutputTab request);
    
        void EnsureOutputVisible(Types.Repository.OutputTab request);
    
        void RemoveOutputTab(Types.Repository.OutputTab request);
    
        void WriteOutput(Types.Repository.OutputTab request);
    
        int GetLibraryVersion();
    
        string GetEAEdition();
    
        string GetEAEditionEx();
    
        bool ReloadProject();

        bool PutDiagramImageToFile(Types.Repository.DiagramImg request);

        /// <summary>
        /// Diagram_GetSelectedObjects returns the same IdCollection type that
        /// Diagram_SetSelectedObjects accepts, so a selection read here can be passed back
        /// unchanged.
        /// </summary>
        IdCollection Diagram_GetSelectedObjects();

        Connector Diagram_GetSelectedConnector();

        bool Diagram_SetSelectedConnector(ID request);

        bool Diagram_SetSelectedObjects(IdCollection request);
    }
}
