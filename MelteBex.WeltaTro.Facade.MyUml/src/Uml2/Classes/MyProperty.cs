using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using MelteBex.DataModels.MyUml.Uml2.CompositeStructure;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using MelteBex.DataModels.MyUml.Uml2.Deployments;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.WeltaTro.MetaData.BuiltInQueries;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.DataModels.WeltaTro.ModelTyping.UmlMetaData;
#endif
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes
{
	/// <summary>
	/// Wraps a stored property record as a UML property; most members read or write values on
	/// IntermediateObject or follow its references.
	/// </summary>
	internal class MyProperty : MyStructuralFeature, IMyProperty
	{
		public IConnectable ConnectedElement
		{
			get
			{
				// An unset reference yields an empty guid rather than null, so the warning below
				// fires only for a guid that is set but does not resolve.
				var connectableGuid = GetNullableSingleReferenceGuid(UmlMetaData2.UmlProperties.end);
				IModelObject connectableElement = OwningFacade.GetModelObject(connectableGuid);
				if (connectableElement is null)
				{
					if (connectableGuid != "")
					{
						Logger.LogWarning($"InReferences for {UmlMetaData2.UmlProperties.end} of {IntermediateObject.Identifier}:{IntermediateObject.MetaInfo} point to a non-existing element with guid {connectableGuid}");
					}
					return null;
				}
				var connectable = connectableElement as IConnectable;
				// An element that resolves but is not IConnectable is logged and returned as null,
				// the same as a missing one.
				if (connectable is null)
				{
					Logger.LogWarning($"Connectable element at '{connectableGuid}' is not IConnectable.");
				}

				return connectable;
			}
		}
		/// <summary>
		/// Derived here means the property has at least one redefined property, not a stored flag.
		/// </summary>
		public bool IsDerived => RedefinedProperties.Any();
		public string Default
		{
			get => DefaultValue?.ValueString;
			set
			{
				// Reuses the existing value specification where possible; the result is stored
				// back so a newly created one becomes the default value.
				var defaultValue = AssignStringToValueSpecification(DefaultValue, value, "default");
				DefaultValue = defaultValue;
			}
		}
		public IEnumerable<IMyNamedElement> DeployedElements
		{
			get
			{
				// Null when the owning classifier is missing or not IConnectable; the fallback
				// keeps callers from ever getting null.
				var irrelevant = (OwningClassifier as IConnectable)
					?.Connections
					.OfType<IMyDeployment>()
					.SelectMany(deployment => deployment.DeployedArtifacts);
                return irrelevant ?? Enumerable.Empty<IMyNamedElement>();
			}
		}
		/// <summary>
		/// An owning classifier that is missing or not IConnectable gives an empty result.
		/// </summary>
		public IEnumerable<IMyDeployment> Deployments => (OwningClassifier as IConnectable)?.Connections.OfType<IMyDeployment>() ?? Enumerable.Empty<IMyDeployment>() ;
		public IEnumerable<IMyConnectorEnd> Ends => GetInReferences<IMyConnectorEnd>(UmlMetaData2.UmlStructuralFeature.end);
		public IMyClassifier OwningClassifier
		{
			get
			{
				// For an association end the owning classifier is the element at the other end of
				// the connection, not an ancestor.
				if (PropertyKind == PropertyKinds.AssociationEnd)
				{
					if (Owner is IConnection connection)
					{
						// Takes the first end that is not this one; on a connection with only this
						// end the result is null.
						return connection.OwnedEnds.FirstOrDefault(end => !end.Equals(this))?.ConnectedElement as IMyClassifier;
					}
					if (Owner is null)
					{
						// An association end with no owner is treated as broken data and throws,
						// while an owner of any other type only logs and returns null.
						throw new Exceptions.FacadeElementException("Property has no valid Owner structure. This may indicate a corrupted xml.", IntermediateObject.Identifier, IntermediateObject.MetaInfo);
					}
					Logger.LogWarning($"OwningClassifier cannot be determined for defined property {IntermediateObject.Identifier} owned by {Owner.Identifier}");
				}
				else
				{
                    return this.GetFirstAncestorOfType<IMyClassifier>();
				}
				return default;
			}
		}

		public MyProperty(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
		{
		}

		public override AllUmlTypes UmlType => AllUmlTypes.Property;



		public AggregationKinds AggregationKind
		{
			get => IntermediateObject.GetPropertyValue(UmlMetaData2.UmlProperties.aggregation, "aggregation", AggregationKinds.None);
			// Every setter replaces IntermediateObject with the updated copy; dropping that
			// assignment would lose the change.
			set => IntermediateObject = IntermediateObject.AddOrUpdateProperty(UmlMetaData2.UmlProperties.aggregation, UmlMetaData2.UmlPropertyTypes.PropertyAggregationKind, value.ToInvariantString());
		}

		public PropertyKinds PropertyKind
		{
			// A missing kind falls back to the enum default, which decides whether
			// OwningClassifier uses the association-end branch.
			get => IntermediateObject.GetPropertyValue(UmlMetaData2.UmlProperties.propertyKind, UmlMetaData2.UmlPropertyTypes.PropertyPropertyKind, default(PropertyKinds));
			set => IntermediateObject = IntermediateObject.AddOrUpdateProperty(UmlMetaData2.UmlProperties.propertyKind, UmlMetaData2.UmlPropertyTypes.PropertyPropertyKind, value.ToInvariantString());
		}

		public bool IsDerivedUnion
		{
			get => IntermediateObject.GetPropertyValue(UmlMetaData2.IsDerivedUnion, UmlMetaData2.IsDerivedUnionType, false);
			set => IntermediateObject = IntermediateObject.AddOrUpdateProperty(UmlMetaData2.IsDerivedUnion, UmlMetaData2.IsDerivedUnionType, value.ToInvariantString());
		}
		public bool IsID
		{
			get => IntermediateObject.GetPropertyValue(UmlMetaData2.IsID, UmlMetaData2.IsIDType, false);
			set => IntermediateObject = IntermediateObject.AddOrUpdateProperty(UmlMetaData2.IsID, UmlMetaData2.IsIDType, value.ToInvariantString());
		}
		public bool IsNavigable
		{
			get => IntermediateObject.GetPropertyValue(UmlMetaData2.isNavigable, UmlMetaData2.isNavigableType, false);
			set => IntermediateObject = IntermediateObject.AddOrUpdateProperty(UmlMetaData2.isNavigable, UmlMetaData2.isNavigableType, value.ToInvariantString());
		}
		public IMyClass Class => OwningClassifier as IMyClass;
		public IMyDataType DataType => Owner as IMyDataType;
		public IMyValueSpecification DefaultValue
		{
			get => GetNullableSingleReference<IMyValueSpecification>(UmlMetaData2.UmlProperties.defaultValue);
			set => AddReference(UmlMetaData2.UmlProperties.defaultValue, value);
		}
		public IMyInterface Interface => OwningClassifier as IMyInterface;
		public IEnumerable<IMyProperty> RedefinedProperties => GetOutReferences<IMyProperty>(UmlMetaData2.UmlProperties.redefinedProperty);
		public IEnumerable<IMyProperty> SubsettedProperties => GetOutReferences<IMyProperty>(UmlMetaData2.UmlProperties.subsetted);
	}
}
