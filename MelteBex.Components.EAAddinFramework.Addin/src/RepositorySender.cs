/*
 * Forwards every repository operation across a message channel instead of performing it locally:
 * each method calls the injected IMessageRequester with an operation key and at most one payload
 * object. The key is the calling method's own name taken by nameof, so renaming a method changes
 * the key it sends. The nested AddFunctions, UpdateFunctions, RemoveFunctions and DiagramFunctions
 * classes turn typed convenience calls into request objects. They funnel those objects into a few
 * flat methods (Add_New, Update_*, RemoveObj, Diagram_*), which send the requests. The only shared
 * state is the requester given to the constructor; each helper keeps a back-reference to this
 * sender and reaches the requester only through it.
 */
using MelteBex.Components.Messaging.Contracts;
using System.Collections.Generic;
using MelteBex.Components.EAAddinFramework.Contracts;
using MelteBex.Components.EAAddinFramework.Contracts.Types;
using MelteBex.Components.EAAddinFramework.Contracts.Types.Repository;
using Attribute = MelteBex.Components.EAAddinFramework.Contracts.Types.Attribute;
using Guid = MelteBex.Components.EAAddinFramework.Contracts.Types.Guid;

namespace MelteBex.Components.EAAddinFramework.Addin
{
    /// <summary>
    /// Implements both repository interfaces by delegation alone. No method keeps a result or
    /// caches a reply, so each call sends one request, and the generic argument of Request decides
    /// what type the reply is returned as.
    /// </summary>
    public class RepositorySender : IExtendedRepository, IRepository
    {
        /// <summary>
        /// Channel for every request, including those made by the nested helper classes; it is set
        /// once in the constructor and never replaced.
        /// </summary>
        private readonly IMessageRequester messageRequester;
        private readonly IDiagramFunctions diagramFunctions;
        private readonly IUpdateFunctions updateFunctions;
        private readonly IAddFunctions addFunctions;
        private readonly IRemoveFunctions removeFunctions;

        /// <summary>
        /// These properties return the instances built in the constructor, so repeated reads give
        /// the same object.
        /// </summary>
        public IMessageRequester MessageRequester { get => this.messageRequester; }
        public IDiagramFunctions Diagram { get => this.diagramFunctions; }
        public IUpdateFunctions Update { get => this.updateFunctions; }
        public IAddFunctions Add { get => this.addFunctions; }
        public IRemoveFunctions Remove { get => this.removeFunctions; }

        /// <summary>
        /// The requester is stored without a null check, so a null requester only fails, with a
        /// NullReferenceException, on the first request. The helpers are given this before the
        /// constructor ends, which is harmless because their constructors only store the reference
        /// and send nothing.
        /// </summary>
        public RepositorySender(IMessageRequester requester)
        {
            this.messageRequester = requester;
            this.addFunctions = new AddFunctions(this);
            this.updateFunctions = new UpdateFunctions(this);
            this.removeFunctions = new RemoveFunctions(this);
            this.diagramFunctions = new DiagramFunctions(this);
        }

        /// <summary>
        /// Parameterless queries send null as the payload, so the operation key alone selects what
        /// is asked for; for example GetEAProcessId sends the key "GetEAProcessId" and reads the
        /// reply as an int.
        /// </summary>
        public HWnd GetEAhWnd() => MessageRequester.Request<HWnd>(nameof(GetEAhWnd), null);
        public int GetEAProcessId() => MessageRequester.Request<int>(nameof(GetEAProcessId), null);
        public string GetConnectionString() => MessageRequester.Request<string>(nameof(GetConnectionString), null);
        public int GetLibraryVersion() => MessageRequester.Request<int>(nameof(GetLibraryVersion), null);
        public string GetEAEdition() => MessageRequester.Request<string>(nameof(GetEAEdition), null);
        public string GetEAEditionEx() => MessageRequester.Request<string>(nameof(GetEAEditionEx), null);
        public string GetInstanceGUID() => MessageRequester.Request<string>(nameof(GetInstanceGUID), null);
        public string GetProjectGUID() => MessageRequester.Request<string>(nameof(GetProjectGUID), null);
        public GuidCollection GetModels() => MessageRequester.Request<GuidCollection>(nameof(GetModels), null);

        /// <summary>
        /// Lookups pass their single argument through unchanged as the payload; the same
        /// AnswerOptions, GuidItem, IdItem, ID or Guid type is reused by many operations, so only
        /// the key tells them apart.
        /// </summary>
        public Package GetTreeSelectedPackage(AnswerOptions options) => MessageRequester.Request<Package>(nameof(GetTreeSelectedPackage), options);
        public Diagram GetCurrentDiagram(AnswerOptions options) => MessageRequester.Request<Diagram>(nameof(GetCurrentDiagram), options);
        public EAObject GetObjForGuid(GuidItem item) => MessageRequester.Request<EAObject>(nameof(GetObjForGuid), item);
        public EAObject GetObjForId(IdItem item) => MessageRequester.Request<EAObject>(nameof(GetObjForId), item);
        public Attribute GetAttributeById(ID id) => MessageRequester.Request<Attribute>(nameof(GetAttributeById), id);
        public Attribute GetAttributeByGuid(Guid guid) => MessageRequester.Request<Attribute>(nameof(GetAttributeByGuid), guid);
        public Connector GetConnectorById(ID id) => MessageRequester.Request<Connector>(nameof(GetConnectorById), id);
        public Connector GetConnectorByGuid(Guid guid) => MessageRequester.Request<Connector>(nameof(GetConnectorByGuid), guid);
        public Diagram GetDiagramById(ID id) => MessageRequester.Request<Diagram>(nameof(GetDiagramById), id);
        public Diagram GetDiagramByGuid(Guid guid) => MessageRequester.Request<Diagram>(nameof(GetDiagramByGuid), guid);
        public Element GetElementById(ID id) => MessageRequester.Request<Element>(nameof(GetElementById), id);
        public Element GetElementByGuid(Guid guid) => MessageRequester.Request<Element>(nameof(GetElementByGuid), guid);
        public Method GetMethodById(ID id) => MessageRequester.Request<Method>(nameof(GetMethodById), id);
        public Method GetMethodByGuid(Guid guid) => MessageRequester.Request<Method>(nameof(GetMethodByGuid), guid);
        public Package GetPackageById(ID id) => MessageRequester.Request<Package>(nameof(GetPackageById), id);
        public Package GetPackageByGuid(Guid guid) => MessageRequester.Request<Package>(nameof(GetPackageByGuid), guid);
        public EAObject GetTreeSelectedObject(AnswerOptions options) => MessageRequester.Request<EAObject>(nameof(GetTreeSelectedObject), options);
        public EAObject GetContextItem(AnswerOptions options) => MessageRequester.Request<EAObject>(nameof(GetContextItem), options);

        /// <summary>
        /// Methods declared void use the non-generic Request overload and read no reply, while the
        /// bool-returning commands here report their outcome through the reply.
        /// </summary>
        public bool OpenFile(string connectionString) => MessageRequester.Request<bool>(nameof(OpenFile), connectionString);
        public void CloseFile() => MessageRequester.Request(nameof(CloseFile), null);
        public bool AnyUnsavedDiagram() => MessageRequester.Request<bool>(nameof(AnyUnsavedDiagram), null);
        public void OpenDiagram(ID id) => MessageRequester.Request(nameof(OpenDiagram), id);
        public void CloseDiagram(ID id) => MessageRequester.Request(nameof(CloseDiagram), id);
        /// <summary>
        /// Unlike the other close and save commands, this one expects a GuidCollection back.
        /// </summary>
        public GuidCollection CloseAllDiagrams() => MessageRequester.Request<GuidCollection>(nameof(CloseAllDiagrams), null);
        public void ReloadDiagram(ID id) => MessageRequester.Request(nameof(ReloadDiagram), id);
        /// <summary>
        /// The bool is sent as the whole payload, with no wrapper object around it.
        /// </summary>
        public void RefreshOpenDiagrams(bool fullReload) => MessageRequester.Request(nameof(RefreshOpenDiagrams), fullReload);
        public void SaveDiagram(ID id) => MessageRequester.Request(nameof(SaveDiagram), id);
        public void SaveAllDiagrams() => MessageRequester.Request(nameof(SaveAllDiagrams), null);
        public bool ReloadProject() => MessageRequester.Request<bool>(nameof(ReloadProject), null);
        public void ReloadPackage(ID id) => MessageRequester.Request(nameof(ReloadPackage), id);
        public void ShowInProjectView(GuidItem item) => MessageRequester.Request(nameof(ShowInProjectView), item);
        /// <summary>
        /// All five output-tab commands carry the same OutputTab payload; the operation name alone
        /// decides whether the tab is cleared, created, shown, removed or written to.
        /// </summary>
        public void ClearOutput(OutputTab tab) => MessageRequester.Request(nameof(ClearOutput), tab);
        public void CreateOutputTab(OutputTab tab) => MessageRequester.Request(nameof(CreateOutputTab), tab);
        public void EnsureOutputVisible(OutputTab tab) => MessageRequester.Request(nameof(EnsureOutputVisible), tab);
        public void RemoveOutputTab(OutputTab tab) => MessageRequester.Request(nameof(RemoveOutputTab), tab);
        public void WriteOutput(OutputTab tab) => MessageRequester.Request(nameof(WriteOutput), tab);
        /// <summary>
        /// Same Guid payload shape as the Get*ByGuid lookups, but the reply is read as the general
        /// EAObject.
        /// </summary>
        public EAObject GetObjByGuid(Guid guid) => MessageRequester.Request<EAObject>(nameof(GetObjByGuid), guid);

        public bool PutDiagramImageToFile(DiagramImg request) => MessageRequester.Request<bool>(nameof(PutDiagramImageToFile), request);

        /// <summary>
        /// Flat entry points behind the helper classes: every AddFunctions method ends in Add_New,
        /// most UpdateFunctions methods end in Update_Object, and every RemoveFunctions method ends
        /// in RemoveObj.
        /// </summary>
        public GuidItem Add_New(Add request) => MessageRequester.Request<GuidItem>(nameof(Add_New), request);
        public GuidItem Add_Connector(AddConnector request) => MessageRequester.Request<GuidItem>(nameof(Add_Connector), request);
        public bool Update_Property(PropertyUpdate request) => MessageRequester.Request<bool>(nameof(Update_Property), request);
        public bool Update_TaggedValues(TaggedValuesUpdate request) => MessageRequester.Request<bool>(nameof(Update_TaggedValues), request);
        public bool Update_Parameters(ParametersUpdate request) => MessageRequester.Request<bool>(nameof(Update_Parameters), request);
        public bool Update_Object(ObjUpdate request) => MessageRequester.Request<bool>(nameof(Update_Object), request);
        public bool RemoveObj(EAObject request) => MessageRequester.Request<bool>(nameof(RemoveObj), request);

        /// <summary>
        /// These selection calls back every method of DiagramFunctions; reading the selection sends
        /// no payload, while setting it sends an ID or IdCollection.
        /// </summary>
        public IdCollection Diagram_GetSelectedObjects() => MessageRequester.Request<IdCollection>(nameof(Diagram_GetSelectedObjects), null);
        public Connector Diagram_GetSelectedConnector() => MessageRequester.Request<Connector>(nameof(Diagram_GetSelectedConnector), null);
        public bool Diagram_SetSelectedConnector(ID request) => MessageRequester.Request<bool>(nameof(Diagram_SetSelectedConnector), request);
        public bool Diagram_SetSelectedObjects(IdCollection request) => MessageRequester.Request<bool>(nameof(Diagram_SetSelectedObjects), request);

        /// <summary>
        /// Each kind of child object has two overloads. The one taking IIdentifiableObj reads the
        /// parent's Guid and ObjType and calls the string overload, which builds an Add request
        /// with NewObjType fixed for that kind. The GuidItem reply from Add_New is returned as an
        /// IIdentifiableObj.
        /// </summary>
        public class AddFunctions : IAddFunctions
        {
            private readonly RepositorySender repository;

            public AddFunctions(RepositorySender repository)
            {
                this.repository = repository;
            }

            /// <summary>
            /// A null parent throws NullReferenceException when Guid is read, before any request is
            /// sent.
            /// </summary>
            public IIdentifiableObj Attribute(IIdentifiableObj parent, string name, string type)
                => this.Attribute(parent.Guid, parent.ObjType, name, type);

            /// <summary>
            /// Example: Attribute(parent, "Count", "int") sends key "Add_New" with ParentGuid =
            /// parent.Guid, ParentObjType = parent.ObjType, Name "Count", Type "int" and NewObjType
            /// otAttribute.
            /// </summary>
            public IIdentifiableObj Attribute(string parentGuid, ObjectType parentObj, string name, string type)
                => this.repository.Add_New(new Add()
                {
                    ParentGuid = parentGuid,
                    ParentObjType = parentObj,
                    Name = name,
                    Type = type,
                    NewObjType = ObjectType.otAttribute
                });

            public IIdentifiableObj Connector(IIdentifiableObj parent, string name, string type)
                => this.Connector(parent.Guid, parent.ObjType, name, type);

            /// <summary>
            /// Connectors are created through the same Add_New request as every other kind here,
            /// with otConnector as the new object type.
            /// </summary>
            public IIdentifiableObj Connector(string parentGuid, ObjectType parentObj, string name, string type)
                => this.repository.Add_New(new Add()
                {
                    ParentGuid = parentGuid,
                    ParentObjType = parentObj,
                    Name = name,
                    Type = type,
                    NewObjType = ObjectType.otConnector
                });

            public IIdentifiableObj Diagram(IIdentifiableObj parent, string name, string type)
                => this.Diagram(parent.Guid, parent.ObjType, name, type);

            public IIdentifiableObj Diagram(string parentGuid, ObjectType parentObj, string name, string type)
                => this.repository.Add_New(new Add()
                {
                    ParentGuid = parentGuid,
                    ParentObjType = parentObj,
                    Name = name,
                    Type = type,
                    NewObjType = ObjectType.otDiagram
                });

            public IIdentifiableObj Element(IIdentifiableObj parent, string name, string type)
                => this.Element(parent.Guid, parent.ObjType, name, type);

            public IIdentifiableObj Element(string parentGuid, ObjectType parentObj, string name, string type)
                => this.repository.Add_New(new Add()
                {
                    ParentGuid = parentGuid,
                    ParentObjType = parentObj,
                    Name = name,
                    Type = type,
                    NewObjType = ObjectType.otElement
                });

            public IIdentifiableObj Method(IIdentifiableObj parent, string name, string type)
                => this.Method(parent.Guid, parent.ObjType, name, type);

            public IIdentifiableObj Method(string parentGuid, ObjectType parentObj, string name, string type)
                => this.repository.Add_New(new Add()
                {
                    ParentGuid = parentGuid,
                    ParentObjType = parentObj,
                    Name = name,
                    Type = type,
                    NewObjType = ObjectType.otMethod
                });

            public IIdentifiableObj Package(IIdentifiableObj parent, string name, string type)
                => this.Package(parent.Guid, parent.ObjType, name, type);

            public IIdentifiableObj Package(string parentGuid, ObjectType parentObj, string name, string type)
                => this.repository.Add_New(new Add()
                {
                    ParentGuid = parentGuid,
                    ParentObjType = parentObj,
                    Name = name,
                    Type = type,
                    NewObjType = ObjectType.otPackage
                });

            public IIdentifiableObj Parameter(IIdentifiableObj parent, string name, string type)
                => this.Parameter(parent.Guid, parent.ObjType, name, type);

            /// <summary>
            /// Parameter differs from Method above only in the NewObjType it sends.
            /// </summary>
            public IIdentifiableObj Parameter(string parentGuid, ObjectType parentObj, string name, string type)
                => this.repository.Add_New(new Add()
                {
                    ParentGuid = parentGuid,
                    ParentObjType = parentObj,
                    Name = name,
                    Type = type,
                    NewObjType = ObjectType.otParameter
                });

            public IIdentifiableObj TaggedValue(IIdentifiableObj parent, string name, string type)
                => this.TaggedValue(parent.Guid, parent.ObjType, name, type);

            /// <summary>
            /// The second string is sent in the Type field as for every other kind here; no value
            /// for the tag is sent with this request.
            /// </summary>
            public IIdentifiableObj TaggedValue(string parentGuid, ObjectType parentObj, string name, string type)
                => this.repository.Add_New(new Add()
                {
                    ParentGuid = parentGuid,
                    ParentObjType = parentObj,
                    Name = name,
                    Type = type,
                    NewObjType = ObjectType.otTaggedValue
                });
        }

        /// <summary>
        /// Holds only the IRepository interface rather than the concrete sender, so it works with
        /// any IRepository that provides the Diagram_* calls.
        /// </summary>
        public class DiagramFunctions : IDiagramFunctions
        {
            private readonly IRepository repository;

            public DiagramFunctions(IRepository repository)
            {
                this.repository = repository;
            }

            public Connector GetSelectedConnector() => this.repository.Diagram_GetSelectedConnector();

            /// <summary>
            /// The connector is turned into an ID before sending, so only its identifier reaches
            /// the request, not the whole Connector.
            /// </summary>
            public bool SetSelectedConnector(IEAIdObj connector) => this.repository.Diagram_SetSelectedConnector(connector.ToId(false));

            public IdCollection GetSelectedObjects() => this.repository.Diagram_GetSelectedObjects();

            /// <summary>
            /// Converts the elements into an IdCollection and hands it to the collection overload
            /// below.
            /// </summary>
            public bool SetSelectedObjects(IEnumerable<INamedElement> items) => this.SetSelectedObjects(items.ToIdCollection());

            /// <summary>
            /// A single item is wrapped in a one-element array, so the call runs array, then
            /// ToIdCollection, then Diagram_SetSelectedObjects; this sends a one-entry collection
            /// as the new selection.
            /// </summary>
            public bool SetSelectedObject(INamedElement item) => this.SetSelectedObjects(new INamedElement[] { item });

            public bool SetSelectedObjects(IdCollection collection) => this.repository.Diagram_SetSelectedObjects(collection);
        }

        /// <summary>
        /// Each typed overload converts its argument with ToEAObject, so all removals share the
        /// single RemoveObj request and return its bool reply.
        /// </summary>
        public class RemoveFunctions : IRemoveFunctions
        {
            private readonly RepositorySender repository;

            public RemoveFunctions(RepositorySender repository)
            {
                this.repository = repository;
            }

            public bool Object(EAObject removeObj) => this.repository.RemoveObj(removeObj);

            public bool Attribute(Attribute attribute) => this.repository.RemoveObj(attribute.ToEAObject());

            public bool Connector(Connector connector) => this.repository.RemoveObj(connector.ToEAObject());

            public bool Diagram(Diagram diagram) => this.repository.RemoveObj(diagram.ToEAObject());

            public bool Element(Element element) => this.repository.RemoveObj(element.ToEAObject());

            public bool Method(Method method) => this.repository.RemoveObj(method.ToEAObject());

            public bool Package(Package package) => this.repository.RemoveObj(package.ToEAObject());
        }

        /// <summary>
        /// Whole-object updates are converted with ToUpdate and sent through Update_Object. Single
        /// properties, tagged values and parameters have their own requests, each returning the
        /// bool reply.
        /// </summary>
        public class UpdateFunctions : IUpdateFunctions
        {
            private readonly RepositorySender repository;

            public UpdateFunctions(RepositorySender repository)
            {
                this.repository = repository;
            }

            public bool Object(ObjUpdate updateObj) => this.repository.Update_Object(updateObj);

            public bool Attribute(Attribute attribute) => this.repository.Update_Object(attribute.ToUpdate());
            public bool Connector(Connector connector) => this.repository.Update_Object(connector.ToUpdate());
            /// <summary>
            /// Sends exactly the same request as Connector.
            /// </summary>
            public bool UpdateConnector(Connector connector) => this.repository.Update_Object(connector.ToUpdate());
            public bool Diagram(Diagram diagram) => this.repository.Update_Object(diagram.ToUpdate());
            public bool Element(Element element) => this.repository.Update_Object(element.ToUpdate());
            public bool Method(Method method) => this.repository.Update_Object(method.ToUpdate());
            public bool Package(Package package) => this.repository.Update_Object(package.ToUpdate());
            public bool Property(PropertyUpdate property) => this.repository.Update_Property(property);

            /// <summary>
            /// The parent's Guid and type are attached when the sequence is converted, so a single
            /// update request carries every tag for that parent.
            /// </summary>
            public bool TaggedValues(string parentGuid, ObjectType parentObjType, IEnumerable<TaggedValue> taggedValues) => this.TaggedValues(taggedValues.ToUpdate(parentGuid, parentObjType));
            /// <summary>
            /// Sets Guid from tag, so the tag is named by its existing identity and not by tagName
            /// alone. Notes is assigned only when tagNote is non-null, leaving the TaggedValue's
            /// own value in place otherwise.
            /// </summary>
            public bool TaggedValue(ITaggedObject parent, IIdentifiableObj tag, string tagName, string tagValue, string tagNote = null)
            {
                var taggedValue = new TaggedValue { Guid = tag.Guid, Name = tagName, Value = tagValue };
                if (tagNote != null)
                    taggedValue.Notes = tagNote;
                return this.TaggedValue(parent, taggedValue);
            }
            /// <summary>
            /// Call chain for a name/value pair: this overload, then the string-parent overload,
            /// then ToTag, then the TaggedValue overload, then ToUpdate, and finally TaggedValues,
            /// which sends Update_TaggedValues.
            /// </summary>
            public bool TaggedValue(ITaggedObject parent, string tagName, string tagValue, string tagNote = null)
                => this.TaggedValue(parent.Guid, parent.ObjType, tagName, tagValue, tagNote);
            /// <summary>
            /// ToTag builds the TaggedValue from the plain name, value and note, so no existing tag
            /// Guid is supplied here, unlike the overload that takes an IIdentifiableObj tag.
            /// </summary>
            public bool TaggedValue(string parentGuid, ObjectType parentObjType, string tagName, string tagValue, string tagNote = null)
                => this.TaggedValue(parentGuid, parentObjType, MessageExtensions.ToTag(tagName, tagValue, tagNote));
            /// <summary>
            /// Even one tag is wrapped into a TaggedValuesUpdate, so every tagged-value overload
            /// ends in the same request.
            /// </summary>
            public bool TaggedValue(ITaggedObject parent, TaggedValue taggedValue) => this.TaggedValues(taggedValue.ToUpdate(parent.Guid, parent.ObjType));
            public bool TaggedValue(string parentGuid, ObjectType parentObjType, TaggedValue taggedValue) => this.TaggedValues(taggedValue.ToUpdate(parentGuid, parentObjType));
            /// <summary>
            /// Final step for every tagged-value overload in this class.
            /// </summary>
            public bool TaggedValues(TaggedValuesUpdate taggedValues) => this.repository.Update_TaggedValues(taggedValues);

            /// <summary>
            /// Parameters are tied to their parent by Guid only; no parent object type is passed,
            /// unlike the tagged-value updates.
            /// </summary>
            public bool Parameter(string parentGuid, Parameter parameter) => this.repository.Update_Parameters(parameter.ToUpdate(parentGuid));
            /// <summary>
            /// The whole sequence is converted into one ParametersUpdate and sent as a single
            /// request.
            /// </summary>
            public bool Parameter(string parentGuid, IEnumerable<Parameter> parameters) => this.repository.Update_Parameters(parameters.ToUpdate(parentGuid));
            public bool Parameters(ParametersUpdate parameters) => this.repository.Update_Parameters(parameters);
        }
    }
}
