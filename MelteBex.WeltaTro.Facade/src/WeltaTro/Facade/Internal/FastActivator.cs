/*
 * Creates facade objects from intermediate objects through one compiled switch over every value of
 * an element-type enum. The constructor stores the type map before building the delegate, and that
 * order must stay because the build reads the map. Activate asks the map for the object's enum
 * value and rejects the map's none value. It then calls the delegate, which runs the matching
 * implementation constructor with the intermediate object and the facade.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facade;
using MelteBex.WeltaTro.Facade.Exceptions;

namespace WeltaTro.Facade.Internal;

internal class FastActivator<T>
    where T : Enum
{
    public FastActivator(IFacadeTypeFactory<T> typeMap)
    {
        _typeMap = typeMap;
        _fastActivator = GetFastActivatorFunc(typeof(T).GetEnumValues().OfType<T>().ToArray());
    }

    public IModelObject Activate(IIntermediateObject intermediateObject, IWeltaTroFacade facade)
    {
        T type = _typeMap.GetEnumType(intermediateObject);
        // Rejecting the none value here gives an error with the object's identifier and meta info
        // rather than the switch's generic exception.
        if (type.Equals(this._typeMap.NoneFacadeType))
        {
            throw new FacadeElementException("Facade was not able to identify the specific object type", intermediateObject.Identifier, intermediateObject.MetaInfo);
        }

        return _fastActivator(type, intermediateObject, facade);
    }

    private Func<T, IIntermediateObject, IWeltaTroFacade, IModelObject> GetFastActivatorFunc(params T[] enumTypes)
    {
        var eType = Expression.Parameter(typeof(T), "type");
        var eObject = Expression.Parameter(typeof(IIntermediateObject), "obj");
        var eFactory = Expression.Parameter(typeof(IWeltaTroFacade), "factory");

        var returnType = typeof(IModelObject);
        // An enum value yields a case only if it maps to an interface, that interface maps to an
        // implementation, and the implementation has a matching constructor. If any step is
        // missing, the value is dropped. ToArray runs all of this at once, inside the constructor.
        var cases = enumTypes.Select(enumType =>
            {
                Type iface = this._typeMap.GetFacadeInterface(enumType);
                if (iface == null)
                {
                    return null;
                }

                Type impl = this._typeMap.GetFacadeImplementation(iface);
                if (impl == null)
                {
                    return null;
                }

                // Implementations need a public constructor taking exactly an intermediate object
                // and a WeltaTro facade; types without one get no case.
                var ctor = impl.GetConstructor(new[] { typeof(IIntermediateObject), typeof(IWeltaTroFacade) });

                if (ctor is null)
                {
                    return null;
                }

                // TypeAs gives every case body the IModelObject type that the switch requires. An
                // implementation that is not an IModelObject would produce null.
                var assign = Expression.New(ctor, eObject, eFactory);
                return Expression.SwitchCase(
                    Expression.TypeAs(assign, returnType),
                    Expression.Constant(enumType));
            }).Where(s => s != null)
              .ToArray();

        // Enum values without a case reach the default body, which throws
        // InvalidEnumArgumentException. Its trailing Default only gives the block the IModelObject
        // type the switch needs. A null comparison means plain equality on the enum value.
        var switchStatement = Expression.Switch(
                                returnType,
                                eType,                                                                // switch on type
                                Expression.Block(
                                    returnType,
                                    Expression.Throw(Expression.New(typeof(InvalidEnumArgumentException).GetConstructor(Type.EmptyTypes))),
                                    Expression.Default(returnType)),
                                null,
                                cases);                                                               // build case statements from LUT

        return Expression.Lambda<Func<T, IIntermediateObject, IWeltaTroFacade, IModelObject>>(
            Expression.Block(returnType, switchStatement), eType, eObject, eFactory).Compile();
    }

    private IFacadeTypeFactory<T> _typeMap;

    private Func<T, IIntermediateObject, IWeltaTroFacade, IModelObject> _fastActivator;
}
