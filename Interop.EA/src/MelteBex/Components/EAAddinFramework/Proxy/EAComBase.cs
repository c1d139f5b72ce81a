/*
 * Gives EA add-ins a base class in which each callback is a virtual method with a neutral default,
 * so a subclass overrides only the callbacks it needs. Every callback except EA_Disconnect first
 * stores the repository it receives in Repository. That setter raises RepositoryUpdated on each
 * call, so subscribers always hold the latest repository. The post-open and post-close diagram
 * callbacks also add and remove diagram ids in a set that is read through OpenDiagramIds. An
 * override that does not call its base method skips the repository update and, for the two diagram
 * callbacks, the id tracking as well.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using EA;
using SchemaComposer = EA.SchemaComposer;
using SchemaProfile = EA.SchemaProfile;

namespace MelteBex.Components.EAAddinFramework.Proxy {
	/// <summary>
	/// A base class for EA COM addins to simplify the event handling API.
	/// </summary>
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
    public abstract class EAComBase
    {
		#region Properties

        /// <summary>
        /// Holds the ids of diagrams reported as opened and not yet closed. Because it is a set, an
        /// id is recorded at most once, and one close removes it however many opens came before.
        /// </summary>
        private readonly HashSet<int> _openDiagramIds = new HashSet<int>();

		private EA.Repository _repository;

		/// <summary>
		/// Gets the repository that was handed over with the last callback.
		/// </summary>
		public EA.Repository Repository
		{
			get => _repository;
			// Raises RepositoryUpdated on every assignment, even when the same repository object
			// arrives again, so subscribers run once per callback and not only when the repository
			// changes.
			private set
			{
				_repository = value;
				// Invoke is called without a null check because the event starts with a no-op
				// handler, and outside code has no reference with which to remove that handler.
				RepositoryUpdated.Invoke(this, System.EventArgs.Empty);
			}
		}

		/// <summary>
		/// The empty initial handler guarantees at least one subscriber, which is what lets the
		/// setter raise the event unconditionally.
		/// </summary>
		public event System.EventHandler<System.EventArgs> RepositoryUpdated = (sender, e) =>
		{
		};

		/// <summary>
		/// Returns the set itself rather than a copy, so callers see later open and close
		/// callbacks. The set must not change while a caller is enumerating it, or HashSet
		/// enumeration throws.
		/// </summary>
		public IEnumerable<int> OpenDiagramIds => _openDiagramIds;

		#endregion

        #region COM Events

		public virtual void EA_GenerateFromSchema(EA.Repository repository, SchemaComposer composer, string exports) {
	        Repository = repository;
        }

		public virtual void EA_GetProfileInfo(EA.Repository repository, SchemaProfile profile) {
			Repository = repository;
		}

        /// <summary>
        /// Returns false and leaves displayName exactly as EA passed it, because the base never
        /// assigns the ref parameter.
        /// </summary>
        public virtual bool EA_IsSchemaExporter(EA.Repository repository, ref string displayName) {
	        Repository = repository;
            return false;
        }

        /// <summary>
        /// Returns false for any addinKey, so every key fails validation unless an override decides
        /// otherwise.
        /// </summary>
        public virtual bool EA_AddInLicenseValidate(EA.Repository repository, string addinKey) {
	        Repository = repository;
            return false;
        }

        public virtual string EA_AddinLicenseGetDescription(EA.Repository repository, string addinKey) {
			Repository = repository;
			return string.Empty;
        }

        public virtual string EA_GetSharedAddinName(EA.Repository repository) {
			Repository = repository;
			return string.Empty;
        }

        /// <summary>
        /// Returns an empty string through an object return type. EA_GetCompartmentData and
        /// EA_OnInitializeTechnologies return the same default.
        /// </summary>
        public virtual object EA_QueryAvailableCompartments(EA.Repository repository) {
			Repository = repository;
			return string.Empty;
        }

        public virtual object EA_GetCompartmentData(EA.Repository repository, string compartment, string guid, EA.ObjectType objectType) {
			Repository = repository;
			return string.Empty;
        }

		public virtual void EA_OnContextItemChanged(EA.Repository repository, string guid, EA.ObjectType objectType) {
			Repository = repository;
		}

		public virtual bool EA_OnContextItemDoubleClicked(EA.Repository repository, string guid, EA.ObjectType objectType) {
			Repository = repository;
			return false;
        }

		public virtual void EA_OnNotifyContextItemModified(EA.Repository repository, string guid, EA.ObjectType objectType) {
			Repository = repository;
        }

        /// <summary>
        /// An override that calls base first has Repository already updated, and RepositoryUpdated
        /// already raised, for the rest of its body.
        /// </summary>
        public virtual string EA_Connect(EA.Repository repository) {
			Repository = repository;
			return string.Empty;
        }

        /// <summary>
        /// Takes no repository and so neither changes Repository nor raises RepositoryUpdated. The
        /// last repository stays stored after a disconnect.
        /// </summary>
        public virtual void EA_Disconnect() {
        }

        /// <summary>
        /// Returns null, the default for object, so the base supplies no menu items.
        /// </summary>
        public virtual object EA_GetMenuItems(EA.Repository repository, string location, string menuName) {
			Repository = repository;
			return default;
        }

        /// <summary>
        /// isEnabled and isChecked keep the values EA passed in, because the base assigns neither
        /// ref parameter.
        /// </summary>
        public virtual void EA_GetMenuState(EA.Repository repository, string location, string menuName, string itemName, ref bool isEnabled, ref bool isChecked) {
			Repository = repository;
        }

        public virtual string EA_GetRibbonCategory(EA.Repository repository) {
			Repository = repository;
			return string.Empty;
        }

		public virtual void EA_MenuClick(EA.Repository repository, string location, string menuName, string itemName) {
			Repository = repository;
		}

        public virtual void EA_OnOutputItemClicked(EA.Repository repository, string tabName, string lineText, int id) {
			Repository = repository;
        }

        public virtual void EA_OnOutputItemDoubleClicked(EA.Repository repository, string tabName, string lineText, int id) {
			Repository = repository;
        }

        public virtual void EA_ShowHelp(EA.Repository repository, string location, string menuName, string itemName) {
			Repository = repository;
        }

        public virtual void EA_FileClose(EA.Repository repository) {
	        Repository = repository;
        }

        public virtual void EA_FileNew(EA.Repository repository) {
	        Repository = repository;
        }

        public virtual void EA_FileOpen(EA.Repository repository) {
	        Repository = repository;
        }

        /// <summary>
        /// Closing a diagram whose id was never recorded has no effect, because HashSet.Remove
        /// simply returns false.
        /// </summary>
        public virtual void EA_OnPostCloseDiagram(EA.Repository repository, int diagramId) {
	        Repository = repository;
	        _openDiagramIds.Remove(diagramId);
        }

        public virtual void EA_OnPostInitialized(EA.Repository repository) {
	        Repository = repository;
        }

        /// <summary>
        /// For example, opening diagram 7 twice and then closing it once leaves the set empty,
        /// because adding an id that is already present creates no second entry.
        /// </summary>
        public virtual void EA_OnPostOpenDiagram(EA.Repository repository, int diagramId) {
			Repository = repository;
			_openDiagramIds.Add(diagramId);
		}

        /// <summary>
        /// Returns true, unlike the EA_OnPostNew callbacks, which return false.
        /// </summary>
        public virtual bool EA_OnPostTransform(EA.Repository repository, EA.EventProperties info) {
			Repository = repository;
			return true;
        }

        public virtual void EA_OnPreExitInstance(EA.Repository repository) {
			Repository = repository;
        }

        public virtual string EA_OnRetrieveModelTemplate(EA.Repository repository, string location) {
			Repository = repository;
			return string.Empty;
        }

        /// <summary>
        /// The diagramId here is not tracked. Only the post-open and post-close callbacks change
        /// the open-diagram set.
        /// </summary>
        public virtual void EA_OnTabChanged(EA.Repository repository, string tabName, int diagramId) {
			Repository = repository;
        }

        public virtual void EA_OnInitializeUserRules(EA.Repository repository) {
	        Repository = repository;
        }

        /// <summary>
        /// paramArray is ignored. Like the rule callbacks that follow, this callback only stores
        /// the repository.
        /// </summary>
        public virtual void EA_OnStartValidation(EA.Repository repository, object paramArray) {
	        Repository = repository;
        }

        public virtual void EA_OnEndValidation(EA.Repository repository, object paramArray) {
	        Repository = repository;
        }

        public virtual void EA_OnRunElementRule(EA.Repository repository, string ruleId, EA.Element element) {
	        Repository = repository;
        }

        public virtual void EA_OnRunPackageRule(EA.Repository repository, string ruleId, int packageId) {
	        Repository = repository;
        }

        public virtual void EA_OnRunDiagramRule(EA.Repository repository, string ruleId, int diagramId) {
	        Repository = repository;
        }

        public virtual void EA_OnRunConnectorRule(EA.Repository repository, string ruleId, int connectorId) {
	        Repository = repository;
        }

        public virtual void EA_OnRunAttributeRule(EA.Repository repository, string ruleId, string attributeGuid, int objectId) {
	        Repository = repository;
        }

        public virtual void EA_OnRunMethodRule(EA.Repository repository, string ruleId, string methodGuid, int objectId) {
	        Repository = repository;
        }

        public virtual void EA_OnRunParameterRule(EA.Repository repository, string ruleId, string parameterGuid, string methodGuid,
	        int objectId) {
	        Repository = repository;
        }

        /// <summary>
        /// default for bool is false, and all eight EA_OnPostNew callbacks return that value.
        /// </summary>
        public virtual bool EA_OnPostNewElement(EA.Repository repository, EA.EventProperties info) {
			Repository = repository;
			return default;
        }

        public virtual bool EA_OnPostNewConnector(EA.Repository repository, EA.EventProperties info) {
			Repository = repository;
			return default;
        }

        public virtual bool EA_OnPostNewDiagram(EA.Repository repository, EA.EventProperties info) {
			Repository = repository;
			return default;
        }

        public virtual bool EA_OnPostNewDiagramObject(EA.Repository repository, EA.EventProperties info) {
			Repository = repository;
			return default;
		}

        public virtual bool EA_OnPostNewAttribute(EA.Repository repository, EA.EventProperties info) {
			Repository = repository;
			return default;
        }

        public virtual bool EA_OnPostNewMethod(EA.Repository repository, EA.EventProperties info) {
			Repository = repository;
			return default;
        }

        public virtual bool EA_OnPostNewPackage(EA.Repository repository, EA.EventProperties info) {
			Repository = repository;
			return default;
        }

        public virtual bool EA_OnPostNewGlossaryTerm(EA.Repository repository, EA.EventProperties info) {
			Repository = repository;
			return default;
        }

        /// <summary>
        /// All eight pre-delete callbacks return true. An override that needs a different answer
        /// must return its own value rather than base's result.
        /// </summary>
        public virtual bool EA_OnPreDeleteElement(EA.Repository repository, EA.EventProperties info) {
			Repository = repository;
			return true;//with TRUE, the deletion is processed without further notification
        }

        public virtual bool EA_OnPreDeleteAttribute(EA.Repository repository, EA.EventProperties info) {
			Repository = repository;
			return true;//with TRUE, the deletion is processed without further notification
        }

        public virtual bool EA_OnPreDeleteMethod(EA.Repository repository, EA.EventProperties info) {
			Repository = repository;
			return true;//with TRUE, the deletion is processed without further notification
        }
		
        public virtual bool EA_OnPreDeleteConnector(EA.Repository repository, EA.EventProperties info) {
			Repository = repository;
			return true;//with TRUE, the deletion is processed without further notification
        }
		
        public virtual bool EA_OnPreDeleteDiagram(EA.Repository repository, EA.EventProperties info) {
			Repository = repository;
			return true;//with TRUE, the deletion is processed without further notification
        }

        public virtual bool EA_OnPreDeleteDiagramObject(EA.Repository repository, EA.EventProperties info) {
			Repository = repository;
			return true;//with TRUE, the deletion is processed without further notification
        }

        public virtual bool EA_OnPreDeletePackage(EA.Repository repository, EA.EventProperties info) {
			Repository = repository;
			return true;//with TRUE, the deletion is processed without further notification
        }

        public virtual bool EA_OnPreDeleteGlossaryTerm(EA.Repository repository, EA.EventProperties info) {
			Repository = repository;
			return true;//with TRUE, the deletion is processed without further notification
        }

        /// <summary>
        /// The pre-new callbacks and EA_OnPreDropFromTree all return true by default.
        /// </summary>
        public virtual bool EA_OnPreNewElement(EA.Repository repository, EA.EventProperties info) {
			Repository = repository;
			return true;//with TRUE, the creation is processed without further notification
        }

        public virtual bool EA_OnPreNewConnector(EA.Repository repository, EA.EventProperties info) {
			Repository = repository;
			return true;//with TRUE, the creation is processed without further notification
        }

        public virtual bool EA_OnPreNewDiagram(EA.Repository repository, EA.EventProperties info) {
			Repository = repository;
			return true;//with TRUE, the creation is processed without further notification
        }

        public virtual bool EA_OnPreNewDiagramObject(EA.Repository repository, EA.EventProperties info) {
			Repository = repository;
			return true;//with TRUE, the creation is processed without further notification
        }

		public virtual bool EA_OnPreDropFromTree(EA.Repository repository, EA.EventProperties info) {
			Repository = repository;
			return true;//with TRUE, the creation is processed without further notification
        }
        public virtual bool EA_OnPreNewAttribute(EA.Repository repository, EA.EventProperties info) {
			Repository = repository;
			return true;//with TRUE, the creation is processed without further notification
        }

        public virtual bool EA_OnPreNewMethod(EA.Repository repository, EA.EventProperties info) {
			Repository = repository;
			return true;//with TRUE, the creation is processed without further notification
        }

        public virtual bool EA_OnPreNewPackage(EA.Repository repository, EA.EventProperties info) {
			Repository = repository;
			return true;//with TRUE, the creation is processed without further notification
        }

        public virtual bool EA_OnPreNewGlossaryTerm(EA.Repository repository, EA.EventProperties info) {
			Repository = repository;
			return true;//with TRUE, the creation is processed without further notification
        }

        /// <summary>
        /// The tag name, value and notes are ref parameters that the base never assigns, so each
        /// keeps its incoming value. The same holds for the connector, element and method tag-edit
        /// callbacks.
        /// </summary>
        public virtual void EA_OnAttributeTagEdit(EA.Repository repository, int objectId, ref string tagName, ref string tagValue, ref string tagNotes) {
			Repository = repository;
        }

        public virtual void EA_OnConnectorTagEdit(EA.Repository repository, int objectId, ref string tagName, ref string tagValue, ref string tagNotes) {
			Repository = repository;
        }

        public virtual void EA_OnElementTagEdit(EA.Repository repository, int objectId, ref string tagName, ref string tagValue, ref string tagNotes) {
			Repository = repository;
        }

        public virtual void EA_OnMethodTagEdit(EA.Repository repository, int objectId, ref string tagName, ref string tagValue, ref string tagNotes) {
			Repository = repository;
        }

        public virtual object EA_OnInitializeTechnologies(EA.Repository repository) {
			Repository = repository;
			return string.Empty;
        }

        /// <summary>
        /// Pre-activation returns true, while post-activation returns false.
        /// </summary>
        public virtual bool EA_OnPreActivateTechnology(EA.Repository repository, EA.EventProperties info) {
			Repository = repository;
			return true;
        }

        public virtual bool EA_OnPostActivateTechnology(EA.Repository repository, EA.EventProperties info) {
			Repository = repository;
			return default;
        }

        public virtual void MDG_BuildProject(EA.Repository repository, string packageGuid) {
			Repository = repository;
        }

        /// <summary>
        /// The MDG callbacks that return long give 0 here, as do MDG_Disconnect, MDG_Merge and
        /// MDG_PostGenerate. MDG_PostMerge, MDG_PreGenerate, MDG_PreMerge and MDG_View return 1
        /// instead.
        /// </summary>
        public virtual long MDG_Connect(EA.Repository repository, int packageId, string packageGuid) {
			Repository = repository;
			return default;
        }

        public virtual long MDG_Disconnect(EA.Repository repository, string packageGuid) {
			Repository = repository;
			return default;
        }

        /// <summary>
        /// Returns null, as MDG_GetProperty does.
        /// </summary>
        public virtual object MDG_GetConnectedPackages(EA.Repository repository) {
			Repository = repository;
			return default;
        }

        public virtual object MDG_GetProperty(EA.Repository repository, string packageGuid, string propertyName) {
			Repository = repository;
			return default;
        }

        /// <summary>
        /// None of the ref parameters is assigned, so all of them go back to EA unchanged, and the
        /// result is 0.
        /// </summary>
        public virtual long MDG_Merge(EA.Repository repository, string packageGuid, ref object synchObjects, ref string synchType, ref object exportObjects, ref object exportFiles, ref object importFiles, ref string ignoreLocked, ref string language) {
			Repository = repository;
			return default;
        }

        /// <summary>
        /// language is left as passed, and the returned class text is an empty string.
        /// </summary>
        public virtual string MDG_NewClass(EA.Repository repository, string packageGuid, string codeId, ref string language) {
			Repository = repository;
			return string.Empty;
        }

        public virtual long MDG_PostGenerate(EA.Repository repository, string packageGuid, string filePath, string fileContents) {
			Repository = repository;
			return default;
        }

        /// <summary>
        /// Returns 1, one of the four MDG callbacks whose default is 1 rather than 0.
        /// </summary>
        public virtual long MDG_PostMerge(EA.Repository repository, string packageGuid) {
			Repository = repository;
			return 1;
        }

        public virtual long MDG_PreGenerate(EA.Repository repository, string packageGuid) {
			Repository = repository;
			return 1;
        }

        public virtual long MDG_PreMerge(EA.Repository repository, string packageGuid) {
			Repository = repository;
			return 1;
        }

        public virtual void MDG_PreReverse(EA.Repository repository, string packageGuid, object filePath) {
			Repository = repository;
        }

        public virtual void MDG_RunExe(EA.Repository repository, string packageGuid) {
			Repository = repository;
        }

        /// <summary>
        /// Returns 1, and like every MDG callback here it otherwise only stores the repository.
        /// </summary>
        public virtual long MDG_View(EA.Repository repository, string packageGuid, string codeId) {
			Repository = repository;
			return 1;
        }

        #endregion
    }
}
