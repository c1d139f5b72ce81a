/*
 * Represents a UML model as a package: it inherits every package and named-element member from
 * MyPackage, and its only override is UmlType, so the facade reports the element as a Model rather
 * than a Package.
 */
using MelteBex.DataModels.MyUml.ProfilesApplication;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.WeltaTro.MetaData.BuiltInQueries;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using IMyUmlElement = MelteBex.DataModels.MyUml.Uml2.IMyUmlElement;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes
{
    internal class MyModel : MyPackage, IMyModel
    {
        
        public MyModel(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade) { }

        public override AllUmlTypes UmlType => AllUmlTypes.Model;
    }
}
