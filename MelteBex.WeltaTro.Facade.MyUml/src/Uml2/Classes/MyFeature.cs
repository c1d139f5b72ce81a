using System;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using MelteBex.DataModels.MyUml.Uml2.Templates;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Collections;
using MelteBex.WeltaTro.Contracts.Extensions;
#if OTHER_VERSION // MelteBex.DataModels.MyUml.Uml2.Attribute exists nowhere
using Attribute = MelteBex.DataModels.MyUml.Uml2.Attribute;
#else
using Attribute = MelteBex.WeltaTro.Contracts.Collections.PropertyName;
#endif

#nullable enable
namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes;

/// <summary>
/// Named element that adds the static flag.
/// </summary>
internal class MyFeature(IIntermediateObject intermediateObject, IWeltaTroFacade owningFacade) :
    MyNamedElement(intermediateObject, owningFacade), IMyFeature
{
    public bool IsStatic
    {
        // The flag defaults to false when the property is absent. It is written as an invariant
        // string so the stored text does not depend on culture.
        get => IntermediateObject.GetPropertyValue("is-static", Attribute.IsStatic, false);
        // AddOrUpdateProperty returns an object, and that result is assigned back. Dropping the
        // assignment would lose the change.
        set => IntermediateObject = IntermediateObject.AddOrUpdateProperty("is-static", Attribute.IsStatic, value.ToInvariantString());
    }
}
