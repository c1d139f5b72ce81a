using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.MyUml;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using MelteBex.DataModels.MyUml.Uml2.Profiles;
using MelteBex.DataModels.MyUml.Uml2.Templates;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Contracts.ModelReaders;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.WeltaTro.Contracts.ModelWriters;
#endif
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Templates;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes
{
      /// <summary>
      /// Classifier that is also templateable; flags are stored as invariant-culture strings on the
      /// intermediate object and read back with false as the default when absent.
      /// </summary>
      internal class MyClassifier : MyTemplateableElement,
           IMyClassifier
    {
        public IMyDiagram CompositeDiagram
        {
            get { return GetNullableSingleReference<IMyDiagram>("#compositeDiagram"); }
            // The setter also updates HasCompositeDiagram, so assigning null clears the flag while
            // the reference write is still issued with null.
            set { AddReference("#compositeDiagram", value); HasCompositeDiagram = value != null; }
        }

        public bool HasCompositeDiagram
        {
            get { return IntermediateObject.GetPropertyValue("HasCompositeDiagram", "HasCompositeDiagram", false); }
            set
            {
                // AddOrUpdateProperty returns the updated object; it must be reassigned or the
                // change is lost.
                IntermediateObject =
                    IntermediateObject.AddOrUpdateProperty("HasCompositeDiagram", "HasCompositeDiagram",
                        value.ToInvariantString());
            }
        }

        /// <summary>
        /// Shares the attribute query with MyClassifierPure so both classes report the same set.
        /// </summary>
        public IEnumerable<IMyProperty> OwnedAttributes
        {
            get { return MyClassifierPure.GetOwnedAttributes(this); }
        }

        public MyClassifier(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
        {
        }

        public bool IsAbstract
        {
            get { return IntermediateObject.GetPropertyValue("IsAbstract", "IsAbstract", false); }
            set { IntermediateObject = IntermediateObject.AddOrUpdateProperty("IsAbstract", "IsAbstract", value.ToInvariantString()); }
        }

        public bool IsFinalSpecialization
        {
            get { return IntermediateObject.GetPropertyValue("IsFinalSpecialization", "IsFinalSpecialization", false); }
            set { IntermediateObject = IntermediateObject.AddOrUpdateProperty("IsFinalSpecialization", "IsFinalSpecialization", value.ToInvariantString()); }
        }

        /// <summary>
        /// Only owned elements that are diagrams; other owned elements are filtered out.
        /// </summary>
        public IEnumerable<IMyDiagram> OwnedDiagrams { get { return OwnedElements.OfType<IMyDiagram>(); } }
    }

    /// <summary>
    /// Classifier variant without template support; its abstract and final flags use the same
    /// property keys as MyClassifier.
    /// </summary>
    internal class MyClassifierPure : MyNamedElement, IMyClassifierPure
    {
        public IEnumerable<IMyProperty> OwnedAttributes { get { return GetOwnedAttributes(this); } }

        /// <summary>
        /// Owned properties, minus extension ends and properties carrying an AppliedStereotype
        /// out-reference, plus association ends whose owning classifier is this element. Union
        /// drops duplicates when a property appears in both sets.
        /// </summary>
        internal static IEnumerable<IMyProperty> GetOwnedAttributes(MyUmlElement classifierPure)
        {
            // Assumes the repository implements IModelReader; the cast throws otherwise.
            return classifierPure.OwnedElements.OfType<IMyProperty>().Where(property => !(property is IMyExtensionEnd) &&
                                                                                   !((IModelReader)classifierPure.Repository).GetOutReferences(property.Identifier, "AppliedStereotype").Any()).
                Union(classifierPure.Connections.OfType<IMyAssociation>().SelectMany(association => association.OwnedEnds).Where(end => Equals(end.OwningClassifier, classifierPure)));

        }

        public MyClassifierPure(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
        {
        }

        public bool IsAbstract
        {
            get { return IntermediateObject.GetPropertyValue("IsAbstract", "IsAbstract", false); }
            set { IntermediateObject = IntermediateObject.AddOrUpdateProperty("IsAbstract", "IsAbstract", value.ToInvariantString()); }
        }

        public bool IsFinalSpecialization
        {
            get { return IntermediateObject.GetPropertyValue("IsFinalSpecialization", "IsFinalSpecialization", false); }
            set { IntermediateObject = IntermediateObject.AddOrUpdateProperty("IsFinalSpecialization", "IsFinalSpecialization", value.ToInvariantString()); }
        }
    }
}
