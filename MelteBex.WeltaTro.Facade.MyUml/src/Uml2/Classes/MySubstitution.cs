/*
 * Views a substitution as a realization whose target is the contract and whose source is the
 * substituting classifier, so both properties read and write the inherited Target and Source.
 */
using System;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facade.Executor;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes
{
    /// <inheritdoc />
	[ExportFacade(AllUmlTypes.Substitution)]
	internal class MySubstitution : MyRealization, IMySubstitution
	{
		/// <inheritdoc />
		public MySubstitution(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
        {
        }

		/// <inheritdoc />
		public override AllUmlTypes UmlType => AllUmlTypes.Substitution;

		/// <inheritdoc />
		public IMyClassifier Contract
        {
            // Returns null if the target is not an IMyClassifier.
            get => Target as IMyClassifier;
			set
            {
                // Null is refused with ArgumentNullException, so neither end can be cleared
                // through these setters; the same check guards SubstitutingClassifier.
                if (value is null) throw new ArgumentNullException();
                Target = value;
            }
        }

		/// <inheritdoc />
		public IMyClassifier SubstitutingClassifier
        {
            get => Source as IMyClassifier;
			set
            {
                if (value is null) throw new ArgumentNullException();
                Source = value;
            }
        }
	}
}
