/*
 * Turns intermediate model objects into facade objects and back, and derives type metadata and
 * default property values for new objects. CreateFacadeObject reads the object's model type and
 * passes it to one of two shared FastActivator instances, one for UML and one for SysML, both
 * built once in the static constructor. GetMetaInfoFromType and ProvideDefaultProperties prepare
 * an intermediate object before it is added to a view. GetIntermediateObject goes the other way,
 * from a facade object to the data it wraps.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using MelteBex.DataModels.MyUml.MetaData.Definitions;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.WeltaTro.MetaData.Facade;
using MelteBex.DataModels.WeltaTro.ModelTyping;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ErrorHandling;
using MelteBex.WeltaTro.Extensions;
using MelteBex.WeltaTro.Facade.Exceptions;
using MelteBex.WeltaTro.Facade.MyUml;
using MelteBex.WeltaTro.Facade.MySysML;
using Microsoft.Extensions.Logging;
using WeltaTro.Facade.Internal;

namespace MelteBex.WeltaTro.Facade.Internal;

/// <summary>
/// An implementation of the <see cref="IIntermediateToFacade"/>
/// </summary>
internal sealed class IntermediateToFacadeObject : IIntermediateToFacade
{
    private static readonly ILogger _logger = LogManager.CreateLogger<IntermediateToFacadeObject>();

    /// <summary>
    /// Each activator compiles its dispatch delegate in its constructor, so that cost is paid once
    /// for the class rather than once for each created object.
    /// </summary>
    static IntermediateToFacadeObject()
    {
        FastUmlActivator = new FastActivator<AllUmlTypes>(new MyUmlTypeFactory());
        FastSysMLActivator = new FastActivator<MelteBex.DataModels.MySysML2.AllSysMLTypes>(new MySysMLTypeFactory());
    }

    /// <summary>
    /// Create the facade object for the given intermediate object and the original object that owned/holded it.
    /// </summary>
    /// <param name="intermediateObject">The intermediate object.</param>
    /// <param name="factory">Parent/holding object of the intermediateObject</param>
    /// <returns>A new object that implements the facade elements of the intermediate object sub objects/references and feature values.</returns>
    public IModelObject CreateFacadeObject(IIntermediateObject intermediateObject, IFacade factory)
    {
        ArgumentNullException.ThrowIfNull(factory, nameof(factory));
        ArgumentNullException.ThrowIfNull(intermediateObject, nameof(intermediateObject));

        // Only a WeltaTro facade can be handed to the generated constructors, which take
        // IWeltaTroFacade; any other IFacade is rejected before activation.
        if (factory is not IWeltaTroFacade weltaTroFacade)
        {
            throw new ArgumentException("Facade is not a WeltaTro facade");
        }

        // UML and SysML objects go to separate activators because each one maps over a different
        // enum of element types. Any other model type raises FacadeElementException carrying the
        // object's identifier and meta info.
        return ((IReadOnlyIntermediateObject)intermediateObject).ModelType switch
        {
            ModelType.Uml => FastUmlActivator.Activate(intermediateObject, weltaTroFacade),
            ModelType.SysML => FastSysMLActivator.Activate(intermediateObject, weltaTroFacade),
            _ => throw new FacadeElementException("Facade was not able to map the Interface to its implementation due to wrong model type.", ((IReadOnlyIntermediateObject)intermediateObject).Identifier, intermediateObject.MetaInfo),
        };
    }

    /// <inheritdoc />
    public Type? GetFacadeImplementationType(IModelObject modelObject)
    {
        // Unlike CreateFacadeObject, an unknown model type gives null here instead of an
        // exception.
        return modelObject.ModelType switch
        {
            ModelType.Uml => MyUmlTypeFactory.GetMyUmlInstanceType(modelObject),
            ModelType.SysML => MySysMLTypeFactory.GetSysMLInstanceType(modelObject),
            _ => null,
        };
    }

    /// <inheritdoc />
    public Type GetFacadeInterfaceType(IIntermediateObject intermediateObject)
    {
        ArgumentNullException.ThrowIfNull(intermediateObject, nameof(intermediateObject));

        // The interface is derived from the object's UML element type, whatever its model type is.
        return ((IReadOnlyIntermediateObject)intermediateObject).GetUmlType().GetMyUmlInterfaceType();
    }

    /// <inheritdoc />
    public IIntermediateObject GetIntermediateObject(IModelObject modelObject)
    {
        ArgumentNullException.ThrowIfNull(modelObject, nameof(modelObject));

        // Only ModelObject instances carry a wrapped intermediate object. Any other IModelObject
        // implementation is reported as unresolved, with a new, empty MetaInfo because it has none
        // to offer.
        if (modelObject is not ModelObject facadeObject)
        {
            throw new ElementNotResolvedException(modelObject.Identifier, new MetaInfo(), typeof(ModelObject));
        }

        return facadeObject.InternalIntermediateObject;
    }

    private static FastActivator<AllUmlTypes> FastUmlActivator { get; }

    private static FastActivator<MelteBex.DataModels.MySysML2.AllSysMLTypes> FastSysMLActivator { get; }

    /// <inheritdoc />
    public MetaInfo GetMetaInfoFromType<T>()
    {
        return GetMetaInfoFromType(typeof(T));
    }

    /// <inheritdoc />
    public MetaInfo GetMetaInfoFromType(Type type)
    {
        var builder = new MetaInfoBuilder();

        var uml2AllUmlTypes = type.GetMyUmlType();
        // An unmapped type is only logged. The MetaInfo is still built, with AllUmlTypes.None as
        // its UML type.
        if (uml2AllUmlTypes == AllUmlTypes.None)
        {
            _logger.LogWarning("Could not determine UmlType for type {0}", type.Name);
        }

        builder.SetUmlType(uml2AllUmlTypes);

        return builder.ToMetaInfo();
    }

    /// <inheritdoc />
    public IIntermediateObject ProvideDefaultProperties(IIntermediateObject intermediateObject, Type myUmlType)
    {
        // Changes are made on a builder, and a new intermediate object is built from it and
        // returned.
        var newIntermediateObject = intermediateObject.ToBuilder();
        var uml = ModelTypeDefinitions.Uml;
        // Definitions are looked up by the simple name of the given interface type, and only those
        // that declare a default value are returned.
        IEnumerable<IValuePropertyDefinition> propertyDefinitions = uml.GetPropertyDefinitions(myUmlType.Name, onlyWithDefaultValues: true);

        foreach (IValuePropertyDefinition propertyDefinition in propertyDefinitions)
        {
            string bagName = propertyDefinition.BagName;
            string mymlNamespace = propertyDefinition.Namespace;
            string propertyValue = propertyDefinition.Default;

            var existingProperty = newIntermediateObject.GetProperty(bagName, mymlNamespace);
            // Defaults fill only absent properties. If a definition's default is "false" and the
            // object already holds "true" for that bag and namespace, "true" is kept.
            if (existingProperty == IntermediateProperty.Empty)
            {
                newIntermediateObject.AddOrUpdateProperty(bagName, mymlNamespace, propertyValue);
            }
        }

        // The type is read from the builder after the defaults have been applied.
        var elementType = newIntermediateObject.GetUmlType();

        if (elementType == AllUmlTypes.Model)
        {
            // For Model elements these two values are set unconditionally, overwriting any value
            // already present, and the tag gets an empty value.
            newIntermediateObject.AddOrUpdateProperty("IsHidden", "MyUmlExt", "false");
            newIntermediateObject.AddOrUpdateTag("EA Specifics 1.0::Path", string.Empty);
        }

        return newIntermediateObject.ToIntermediateObject();
    }
}
