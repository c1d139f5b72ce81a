/*
 * Exposes a UML extend relationship as a directed relationship. The extended use case is the
 * Target and the extending use case is the Source. Extension locations are outgoing references
 * named EXTENSION_LOCATION.
 */
using System;
using System.Collections.Generic;
using System.Collections.Generic;

using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.UseCase;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.UseCase {
    /// <summary>
    /// a Extend is an IIntermediateObject in the same model as the UseCase participates to.
    /// </summary>
    class MyExtend : MyDirectedRelationship, IMyExtend {

        public MyExtend(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade) { }

        #region Properties
        /// <see cref="IMyUmlElement.UmlType"/>
        public override AllUmlTypes UmlType {
            get {
                return AllUmlTypes.Extend;
            }
        }

        /// <summary>
        /// Returns null when the target is not a use case. The setter rejects null before changing
        /// Target.
        /// </summary>
        public IMyUseCase ExtendedCase {
            get {
                return this.Target as IMyUseCase;
            }
            set {
                if (value == null)
                    throw new ArgumentNullException();

                this.Target = value;
            }
        }
        
        /// <summary>
        /// Returns null when the source is not a use case. The setter rejects null before changing
        /// Source.
        /// </summary>
        public IMyUseCase Extension { 
            get {
                return this.Source as IMyUseCase;
            }
            set {
                if (value == null)
                    throw new ArgumentNullException();

                this.Source = value;
            }
        }

        /// <summary>
        /// Only references stored under EXTENSION_LOCATION that resolve to extension points are
        /// returned.
        /// </summary>
        public IEnumerable<IMyExtensionPoint> ExtensionLocations {
            get {
                return GetOutReferences<IMyExtensionPoint>(WeltaTro.MetaData.DefaultPropertyNames.References.EXTENSION_LOCATION.ToString());
            }
        }
        #endregion Properties
    }
}
