using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.Templates;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.DataModels.WeltaTro.ModelTyping.UmlMetaData;
#endif
using MelteBex.WeltaTro.Contracts;
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes
{
	/// <summary>
	/// Maps template binding onto the abstraction: the bound element is the source and the
	/// signature belongs to the target.
	/// </summary>
	class MyRealization : MyAbstraction, IMyRealization
	{
		public IMyClassifier BoundElement
		{
			set => Source = value;
			get => Source as IMyClassifier;
		} 
		public IMyTemplateSignature TemplateSignature
		{ 
			get => (Target as IMyClassifier)?.TemplateSignature;
			set {
				// The setter is silently ignored when the target is not a classifier.
				if (Target is IMyClassifier klassifier)
            	{
                	klassifier.TemplateSignature = value;
                }
			}
		} 

		public MyRealization(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
		{
		}

		public override AllUmlTypes UmlType => AllUmlTypes.Realization;
		public IEnumerable<IMyTemplateParameterSubstitution> ParameterSubstitutions => OwnedElements.OfType<IMyTemplateParameterSubstitution>();
	}
}
