/*
 * Turns intermediate objects into MyUml facade objects and maps facade objects and types back to
 * intermediate data. The static constructor compiles one delegate that switches on an AllUmlTypes
 * value and calls the matching implementation's (IIntermediateObject, IWeltaTroFactory)
 * constructor. CreateFacadeObject checks its arguments and then dispatches through that delegate.
 * GetMetaInfoFromType and ProvideDefaultProperties prepare new objects: the first builds meta info
 * that carries the UML type, and the second fills in default values for properties that are not
 * yet set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using MelteBex.DataModels.MyUml;
using MelteBex.DataModels.MyUml.Definitions;
using MelteBex.DataModels.MyUml.Factory;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Extensions;
using MelteBex.WeltaTro.Facade.MyUml.Exceptions;
using MelteBex.WeltaTro.Facades;
using NLog;

namespace MelteBex.WeltaTro.Facade.MyUml.Internal
{
	internal sealed class IntermediateToMyUml : IIntermediateToFacade
	{
		/// <summary>
		/// Assigned in the static constructor before FastActivator is built.
		/// </summary>
		private static readonly ILogger _logger;

		/// <summary>
		/// Built once in the static constructor; covers every AllUmlTypes value that resolves to an
		/// implementation with an (IIntermediateObject, IWeltaTroFactory) constructor.
		/// </summary>
		private static readonly Func<AllUmlTypes, IIntermediateObject, IWeltaTroFactory, IModelObject> FastActivator;

		/// <summary>
		/// Builds an expression-tree switch on the UML type. Each case creates the implementation
		/// from the object and factory parameters and casts it to IModelObject with TypeAs. A value
		/// gets a case only when it has an interface type, an implementation type and the
		/// two-argument constructor. Any other value, such as one whose implementation has only a
		/// parameterless constructor, falls to the default branch.
		/// </summary>
		private static Func<AllUmlTypes, IIntermediateObject, IWeltaTroFactory, IModelObject> GetFastActivatorFunc(params AllUmlTypes[] umlTypes)
		{
			ParameterExpression eUmlType = Expression.Parameter(typeof(AllUmlTypes), global::ire.war(21828));
			ParameterExpression eObject = Expression.Parameter(typeof(IIntermediateObject), global::ire.war(21700));
			ParameterExpression eFactory = Expression.Parameter(typeof(IWeltaTroFactory), global::ire.war(21392));
			Type resultType = typeof(IModelObject);
			// The default branch throws a plain Exception. The trailing Default expression gives
			// the block the IModelObject type that the switch cases must share.
			BlockExpression defaultBody = Expression.Block(resultType, Expression.Throw(Expression.New(typeof(Exception).GetConstructor(Type.EmptyTypes))), Expression.Default(resultType));
			IEnumerable<SwitchCase> cases = from AllUmlTypes a in umlTypes
											let interfaceType = a.GetMyUmlInterfaceType()
											where interfaceType != null
											let myUmlImplementationType = MyUmlTypeCalculator.GetMyUmlImplementationType(interfaceType)
											where myUmlImplementationType != null
											let myUmlImplementationTypeConstructor = myUmlImplementationType.GetConstructor(new Type[2]
											{
												typeof(IIntermediateObject),
												typeof(IWeltaTroFactory)
											})
											where myUmlImplementationTypeConstructor != null
											select Expression.SwitchCase(Expression.TypeAs(Expression.New(myUmlImplementationTypeConstructor, new Expression[2]
											{
												eObject,
												eFactory
											}), typeof(IModelObject)), Expression.Constant(a));
			// Passing null as the comparison makes the switch use the enum's own equality.
			SwitchExpression switchExpression = Expression.Switch(resultType, eUmlType, defaultBody, null, cases.Where((SwitchCase a) => a != null).ToArray());
			// Compiled once, so each later call is a delegate invocation with no reflection.
			return Expression.Lambda<Func<AllUmlTypes, IIntermediateObject, IWeltaTroFactory, IModelObject>>(Expression.Block(resultType, switchExpression), eUmlType, eObject, eFactory).Compile();
		}

		static IntermediateToMyUml()
		{
			_logger = LogManager.GetCurrentClassLogger();
			// Takes every declared enum value, so the switch covers all values that pass the
			// filters.
			IEnumerable<AllUmlTypes> source = Enum.GetValues(typeof(AllUmlTypes)).OfType<AllUmlTypes>();
			FastActivator = GetFastActivatorFunc(source.ToArray());
		}

		/// <summary>
		/// Requires the concrete IWeltaTroFactory because the compiled constructors take that
		/// type, not the IFactory interface.
		/// </summary>
		public IModelObject CreateFacadeObject(IIntermediateObject intermediateObject, IFactory factory)
		{
			// The factory is checked before the intermediate object, so when both are null, the
			// factory's ArgumentNullException is the one raised.
			if (factory == null)
			{
				throw new ArgumentNullException(global::ire.war(21423));
			}
			if (intermediateObject == null)
			{
				throw new ArgumentNullException(global::ire.war(21309));
			}
			IWeltaTroFactory weltaTroFactory = factory as IWeltaTroFactory;
			if (weltaTroFactory == null)
			{
				throw new ArgumentException(global::ire.war(21189));
			}
			try
			{
				// Runs inside the try, so any failure is rethrown as a FacadeElementException
				// carrying the object's identifier and meta info. This includes the None check
				// below and the default-branch Exception. The None FacadeElementException itself
				// ends up as the inner exception.
				AllUmlTypes umlType = intermediateObject.GetUmlType();
				if (umlType == AllUmlTypes.None)
				{
					throw new FacadeElementException(global::ire.war(21229), intermediateObject.Identifier, intermediateObject.MetaInfo);
				}
				return FastActivator(umlType, intermediateObject, weltaTroFactory);
			}
			catch (Exception innerException)
			{
				throw new FacadeElementException(global::ire.war(21028), intermediateObject.Identifier, intermediateObject.MetaInfo, innerException);
			}
		}

		public Type GetFacadeImplementationType(IModelObject modelObject)
		{
			return MyUmlTypeCalculator.GetMyUmlInstanceType(modelObject);
		}

		public Type GetFacadeInterfaceType(IIntermediateObject intermediateObject)
		{
			if (intermediateObject == null)
			{
				throw new ArgumentNullException(global::ire.war(20902));
			}
			// Can return null for UML types that have no interface, the same case the activator
			// build filters out.
			return intermediateObject.GetUmlType().GetMyUmlInterfaceType();
		}

		public IIntermediateObject GetIntermediateObject(IModelObject modelObject)
		{
			if (modelObject == null)
			{
				throw new ArgumentNullException(global::ire.war(20921));
			}
			// Only FacadeElementBase instances hold an intermediate object. Any other type raises
			// ElementNotResolvedException, built from the model object's Guid and an empty
			// MetaInfo.
			FacadeElementBase facadeElementBase = modelObject as FacadeElementBase;
			if (facadeElementBase == null)
			{
				throw new ElementNotResolvedException(Identifier.Create(modelObject.Guid), new MetaInfo(), typeof(FacadeElementBase));
			}
			return facadeElementBase.InternalIntermediateObject;
		}

		public MetaInfo GetMetaInfoFromType<T>()
		{
			return GetMetaInfoFromType(typeof(T));
		}

		public MetaInfo GetMetaInfoFromType(Type type)
		{
			var metaInfoBuilder = new MetaInfoBuilder();
			AllUmlTypes myUmlType = type.GetMyUmlType();
			// An unknown type does not throw here. It logs a warning and still produces MetaInfo
			// with None, which CreateFacadeObject later rejects.
			if (myUmlType == AllUmlTypes.None)
			{
				_logger.Warn(global::ire.war(20948), type.Name);
			}
			metaInfoBuilder.SetUmlType(myUmlType);
			return metaInfoBuilder.ToMetaInfo();
		}

		public IIntermediateObject ProvideDefaultProperties(IIntermediateObject intermediateObject, Type facadeType)
		{
			// Edits go through a builder, and the method returns the object the builder produces.
			IntermediateObjectBuilder intermediateObjectBuilder = intermediateObject.ToBuilder();
			IEnumerable<ValuePropertyDefinition> valuePropertyDefinitions = MyUmlDefinition.GetPropertyDefinitions(facadeType.Name, true);
			foreach (ValuePropertyDefinition valuePropertyDefinition in valuePropertyDefinitions)
			{
				string bagName = valuePropertyDefinition.BagName;
				string propertyNamespace = valuePropertyDefinition.Namespace;
				string defaultValue = valuePropertyDefinition.Default;
				// Only empty properties get defaults, so existing values are kept. For example, a
				// property already set to a value stays unchanged, while an unset one receives its
				// definition's Default.
				if (intermediateObjectBuilder.GetProperty(bagName, propertyNamespace) == IntermediateProperty.Empty)
				{
					intermediateObjectBuilder.AddOrUpdateProperty(bagName, propertyNamespace, defaultValue);
				}
			}
			AllUmlTypes umlType = intermediateObjectBuilder.GetUmlType();
			// For Model objects, this property is written even if it is already set, and a tag
			// with an empty value is added.
			if (umlType == AllUmlTypes.Model)
			{
				intermediateObjectBuilder.AddOrUpdateProperty(global::ire.war(20800), global::ire.war(20819), global::ire.war(20612));
				intermediateObjectBuilder.AddOrUpdateTag(global::ire.war(20626), string.Empty);
			}
			return intermediateObjectBuilder.ToIntermediateObject();
		}
	}
}
