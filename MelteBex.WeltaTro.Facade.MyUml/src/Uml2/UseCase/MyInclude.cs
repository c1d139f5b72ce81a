/*
 * Exposes a UML include relationship as a directed relationship. The included use case is the
 * Target and the including use case is the Source. Each setter rejects null.
 */
using System;

using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.UseCase;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.UseCase {
    /// <summary>
    /// a Include is an IIntermediateObject in the same model as the UseCase participates to.
    /// </summary>
    class MyInclude : MyDirectedRelationship, IMyInclude {

        public MyInclude(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade) { }

        #region Properties
        /// <see cref="IMyUmlElement.UmlType"/>
        public override AllUmlTypes UmlType {
            get {
                return AllUmlTypes.Include;
            }
        }

        /// <summary>
        /// Returns null when the target is not a use case. A null value throws and leaves Target
        /// unchanged.
        /// </summary>
        public IMyUseCase Addition { 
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
        /// Returns null when the source is not a use case. A null value throws and leaves Source
        /// unchanged.
        /// </summary>
        public IMyUseCase IncludingCase {
            get {
                return this.Source as IMyUseCase;
            }
            set {
                if (value == null)
                    throw new ArgumentNullException();

                this.Source = value;
            }
        }
        #endregion Properties
    }
}
