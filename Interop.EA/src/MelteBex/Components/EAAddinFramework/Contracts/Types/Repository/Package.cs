/*
 * Carries a package's data as a plain object. Its own element is held as a GuidItem, and its child
 * elements, child packages and diagrams as GUID collections. It also holds its parent id, a model
 * flag and creation and modification stamps. Every member is a field-backed property with no
 * validation. The constructor sets the inherited object type to otPackage, so a Package is tagged
 * as a package from the start, even when it is handled as a NamedElement.
 */
using MelteBex.Components.EAAddinFramework.Contracts.Types;

namespace MelteBex.Components.EAAddinFramework.Contracts.Types.Repository
{
    public class Package : NamedElement
    {
        /// <summary>
        /// The package's own element is kept as a GuidItem reference, not as a full Element.
        /// </summary>
        private GuidItem element;
        /// <summary>
        /// The three collections stay null unless something assigns them, so readers must expect
        /// null rather than an empty collection.
        /// </summary>
        private GuidCollection elements;
        private GuidCollection packages;
        private int parentId;
        private bool isModel;
        /// <summary>
        /// Both timestamps are kept as strings; nothing here parses or checks their format.
        /// </summary>
        private string uTCModified;
        private string uTCCreated;
        private GuidCollection diagrams;
        public GuidItem Element
        {
            get
            {
                return this.element;
            }
            set
            {
                this.element = value;
            }
        }
        public GuidCollection Elements
        {
            get
            {
                return this.elements;
            }
            set
            {
                this.elements = value;
            }
        }
        public GuidCollection Packages
        {
            get
            {
                return this.packages;
            }
            set
            {
                this.packages = value;
            }
        }
        public int ParentID
        {
            get
            {
                return this.parentId;
            }
            set
            {
                this.parentId = value;
            }
        }
        public bool IsModel
        {
            get
            {
                return this.isModel;
            }
            set
            {
                this.isModel = value;
            }
        }
        public string UTCModified
        {
            get
            {
                return this.uTCModified;
            }
            set
            {
                this.uTCModified = value;
            }
        }
        public string UTCCreated
        {
            get
            {
                return this.uTCCreated;
            }
            set
            {
                this.uTCCreated = value;
            }
        }
        public GuidCollection Diagrams
        {
            get
            {
                return this.diagrams;
            }
            set
            {
                this.diagrams = value;
            }
        }
        /// <summary>
        /// This runs before any object initializer, so an initializer that assigns ObjType would
        /// override the value set here.
        /// </summary>
        public Package()
        {
            ObjType = ObjectType.otPackage;
        }
    }
}
