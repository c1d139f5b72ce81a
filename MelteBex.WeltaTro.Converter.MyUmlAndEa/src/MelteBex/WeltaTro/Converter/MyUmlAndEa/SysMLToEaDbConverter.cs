/*
 * Turns SysML intermediate objects into EA database rows: element rows for the t_object table and
 * connector-style objects tagged for t_connector. Convert filters on model type, then
 * CreateElements wraps the object in a FromSysMLConversionData and calls ConvertSysMLv2Type,
 * through which the Convert_* overrides here fill data.New and queue extra objects with
 * AddToReturn. The queued objects are yielded first and the main object last, except for
 * multiplicity ranges, which yield only their bound objects. Shared helpers resolve the owning EA
 * package and build connector objects whose properties all sit under one namespace.
 */
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.MySysML2;
using MelteBex.DataModels.MyUml;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Contracts.ModelReaders;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion;
using MelteBex.WeltaTro.Converters;
using MelteBex.WeltaTro.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa
{
	public class SysMLToEaDbConverter : SysMLv2TypeConverter<FromSysMLConversionData>
	{
        /// <summary>
        /// Evaluates to "MyUmlAndEa" and is the namespace of every property that
        /// CreateIntermediateObject writes, so readers of connector objects must look them up under
        /// this namespace.
        /// </summary>
        private const string ConnectorPropertyNamespace = nameof(MyUmlAndEa);

        public SysMLToEaDbConverter(IModelReader sourceRepository) : base(sourceRepository, new ConversionOptions(nameof(MyUmlAndEa), CONVERTERNAMESPACE, NamespaceAndTags.CONVERSIONSOFTWARE)) { }

        /// <summary>
        /// Objects of any other model type give an empty sequence, never null, so callers can
        /// enumerate the result without a check.
        /// </summary>
        public override IEnumerable<IIntermediateElement> Convert(IIntermediateObject intermediateObject)
        {
            if (intermediateObject.MetaInfo.GetModelType() == ModelType.SysML)
                return CreateElements(intermediateObject);
            else return Array.Empty<IIntermediateElement>();
        }

        /// <summary>
        /// This is an iterator, so none of the checks or conversion steps below run until the
        /// caller enumerates the result.
        /// </summary>
        internal IEnumerable<IIntermediateElement> CreateElements(IIntermediateObject intermediateObject)
        {
            var sysmlType = intermediateObject.MetaInfo.GetSysMLType();
            // Objects made by an earlier conversion are skipped, but multiplicity ranges pass
            // through so their lower and upper bounds still get emitted.
            if (intermediateObject.MetaInfo.IsCreatedByConversion() && sysmlType != AllSysMLTypes.MultiplicityRange)
                yield break;

            var conversionData = new FromSysMLConversionData(SourceRepository, intermediateObject, Options, sysmlType);
            // A false result drops the object and also everything already queued by AddToReturn,
            // because the queue is only read after this check.
            if (!ConvertSysMLv2Type(conversionData.ModelObjectType, conversionData))
                yield break;

            foreach (IIntermediateElement element in conversionData.YieldReturnElements)
                yield return element;

            // A range has no row of its own; only the bound objects queued by
            // Convert_MultiplicityRange are returned.
            if (conversionData.ModelObjectType == AllSysMLTypes.MultiplicityRange)
                yield break;

            yield return conversionData.New.Object;
        }

        /// <summary>
        /// Climbs the owner chain and returns the EA guid of the nearest Model, Package or
        /// LibraryPackage, or null if there is none. For example, a part owned by a part definition
        /// inside package P resolves to P's guid.
        /// </summary>
        string GetPackageElementIDFromObjecOwner(FromSysMLConversionData conversionData)
        {
            var containerObject = this.SourceRepository.GetOwnerObject(conversionData.Identifier);
            // The search starts at the owner, not at the object itself, so a package resolves to
            // its enclosing package and not to itself.
            bool anotherContainerFound = containerObject != null; 
            while (anotherContainerFound)
            {
                //The Possible EA Packages are: Package, Model, LibraryPackage.
                var containerSysmlType = containerObject.GetSysMLType();
				switch (containerSysmlType)
				{
					case AllSysMLTypes.Model:
                    case AllSysMLTypes.Package:
                    case AllSysMLTypes.LibraryPackage:
						return this.SourceRepository.ElementIdToEaGuid(containerObject.Identifier);

                    default:
						// Search for the next object up
						containerObject = this.SourceRepository.GetOwnerObject(containerObject.Identifier);
                        anotherContainerFound = containerObject != null;
                        break;
				}
            } //end while
            return null;
        }

        protected override bool Convert_SysMLElement(FromSysMLConversionData data)
        {
            // Rows for other tables leave data.New untouched and still count as converted.
            if (data.Table != EaTable.t_object) return true;

            string packageID = null; string parentID = null;
            // Without a usable EA guid the row cannot be keyed, so the element is dropped.
            if (data.EaGuid == null || data.EaGuid == Identifier.Empty) return false;

            data.New.SetProperty(EaProperties.ea_guid, data.EaGuid.Id);

            data.New.SetProperty(UmlAndEaProperties.PropertyName.Name, data.BuildTypeLabel());
            // IsMappedType is a bool, so the text passed to the normalizer is "True" or "False".
            data.New.SetProperty(UmlAndEaProperties.PropertyName.isAttribute, UmlTextMapper.NormalizeTypeAlias(data.IsMappedType.ToString()));

            data.New.SetProperty(EaProperties.Package_ID, GetPackageElementIDFromObjecOwner(data));

            // Only the first Parent_ID reference counts. A mapped type puts the target's guid into
            // Object_ID and an unmapped one into Parent_ID, leaving the other null. With no
            // reference, both are written as null.
            var connection = SourceRepository.GetOutReferences(data.Original.Identifier, EaProperties.Parent_ID).FirstOrDefault();
            if (connection != null)
            {
                if (!data.IsMappedType)
                {
                    parentID = this.SourceRepository.ElementIdToEaGuid(connection.Target);
                }
                else
                {
                    packageID = this.SourceRepository.ElementIdToEaGuid(connection.Target);
                }
            }
            data.New.SetProperty(EaProperties.Parent_ID, parentID);
            data.New.SetProperty(EaProperties.Object_ID, packageID);

            // This entry holds the source identifier, while the ea_guid set above holds the mapped
            // EA guid.
            data.New.SetProperty(UmlAndEaProperties.PropertyName.ea_guid, data.Identifier.Id);

            data.New.SetProperty(EaProperties.Classifier_ID, data.Original.GetProperty(EaProperties.ParameterType));
            data.New.SetProperty(EaProperties.Alias, data.Original.GetProperty(EaProperties.Alias));
            data.New.SetProperty(EaProperties.Status, UmlTextMapper.NormalizeTypeAlias(data.Original.GetProperty(EaProperties.Status)));
            data.New.SetProperty(EaProperties.Author, UmlTextMapper.NormalizeTypeAlias(data.Original.GetTag(NamespaceAndTags.Tags.ConversionAuthor, NamespaceAndTags.OriginalConversionNamespace)));
            data.New.SetProperty(EaProperties.Stereotype, data.Original.GetTag(EaProperties.Stereotype));

            data.ConvertPropertyBag();
            return true;
        }

        /// <summary>
        /// Each membership override below hands Convert_Connection the SysML property to read and
        /// the EA column to use as the connector type. It returns true even when that property is
        /// absent and nothing is added.
        /// </summary>
        protected override bool Convert_RequirementConstraintMembership(FromSysMLConversionData conversionData)
        {
            Convert_Connection(conversionData, UmlAndEaProperties.PropertyName.requirement, EaProperties.Client);
            return true;
        }

        protected override bool Convert_TriggerInvocationExpression(FromSysMLConversionData conversionData)
        {
            Convert_Connection(conversionData, UmlAndEaProperties.PropertyName.target, EaProperties.Client);
            return true;
        }

        protected override bool Convert_StateSubactionMembership(FromSysMLConversionData conversionData)
        {
            Convert_Connection(conversionData, UmlAndEaProperties.PropertyName.action, EaProperties.Start_Object_ID);
            return true;
        }

        protected override bool Convert_TransitionFeatureMembership(FromSysMLConversionData conversionData)
        {
            Convert_Connection(conversionData, UmlAndEaProperties.PropertyName.effect, EaProperties.Start_Object_ID);
            return true;
        }

        /// <summary>
        /// Reads the named property from the original object in the default original namespace and,
        /// if it is present, queues one connector. The connector uses the property's reference as
        /// its id, this element's EA guid as owner, the property name with a lowercase first letter
        /// as name, and the property value as target. A null reference makes
        /// CreateIntermediateObject derive the id from owner and name.
        /// </summary>
        private void Convert_Connection(FromSysMLConversionData conversionData, string sourcePropertyName, string targetPropertyName)
        {
            var connection = conversionData.Original.Object.GetProperty(sourcePropertyName, Options.DefaultOriginalNamespace);
            if (connection != IntermediateProperty.Empty)
            {
                string sourceID = connection.Reference;
                string name = connection.Name.FirstLetterToLower();
                string value = connection.Value;
                conversionData.AddToReturn(CreateIntermediateObject(sourceID, conversionData.EaGuid.Id, name, targetPropertyName, value, null, null, null, UmlAndEaProperties.PropertyValue.MembershipStereotype, null));
            }
        }

        /// <summary>
        /// Emits two connector objects. The relationship's target reference becomes the
        /// Source_Object_ID entry and its source reference the Target_Object_ID entry, each with an
        /// id derived from the relationship identifier, the target guid and the property name.
        /// </summary>
        protected override bool Convert_Relationship(FromSysMLConversionData data)
        {
            string type = UmlAndEaProperties.PropertyName.Relationship;
            string ownerId = data.EaGuid.Id;
            string stereotype = UmlAndEaProperties.PropertyValue.RelationshipStereotype;
            string connectorID, targetEAId, targetProperty;

            targetEAId = SourceRepository.ElementIdToEaGuid(data.OutReferences.FirstOrDefault(x => x.GroupName == NamespaceAndTags.Tags.target)?.Target);
            if (string.IsNullOrEmpty(targetEAId)) return false;
            targetProperty = EaProperties.Source_Object_ID;
            connectorID = GuidGenerator.GetGuid(data.Identifier, targetEAId, targetProperty);
            data.AddToReturn(CreateIntermediateObject(connectorID, ownerId, targetProperty, type, targetEAId, null, null, null, stereotype, null));

            targetEAId = SourceRepository.ElementIdToEaGuid(data.OutReferences.FirstOrDefault(x => x.GroupName == NamespaceAndTags.Tags.source)?.Target);
            // Failing here after the first connector was queued is still harmless, because a false
            // result keeps CreateElements from yielding anything queued.
            if (string.IsNullOrEmpty(targetEAId)) return false;
            targetProperty = EaProperties.Target_Object_ID;
            connectorID = GuidGenerator.GetGuid(data.Identifier, targetEAId, targetProperty);
            data.AddToReturn(CreateIntermediateObject(connectorID, ownerId, targetProperty, type, targetEAId, null, null, null, stereotype, null));
            return true;
        }

        protected override bool Convert_MultiplicityRange(FromSysMLConversionData data)
        {
            // Only the connector-table form of a range is handled; other tables report success
            // with no output.
            if (data.Table != EaTable.t_connector) return true;
            //a Multiplicity of EA has two parts: Lower, Upper.
            var multiplicityId = this.SourceRepository.GetOwned(data.Identifier).FirstOrDefault();

            // Takes the first owned element of the range and requires exactly two owned objects,
            // read in order as lower then upper bound. Any other count drops the range.
            var multiplicityMember = SourceRepository.GetOwnedObjects(multiplicityId).ToList();
            if (multiplicityMember.Count != 2) return false;
            // Both bounds hang off the EA guid of the range's owner, not off the range itself.
            var parent = this.SourceRepository.ElementIdToEaGuid(this.SourceRepository.GetOwner(data.Identifier));

            data.AddToReturn(CreateMultiplicityBoundElement(parent, UmlAndEaProperties.PropertyName.LowerBound, multiplicityMember.First()));
            data.AddToReturn(CreateMultiplicityBoundElement(parent, UmlAndEaProperties.PropertyName.UpperBound, multiplicityMember.Skip(1).First()));
            return true;
        }

        /// <summary>
        /// Keeps the bound object's own identifier as the connector id. Integer and rational
        /// literals carry their literal value, infinity maps to the unlimited marker, and any other
        /// type gets an empty string. For example, a range of 1 to infinity yields a lower bound
        /// with the literal's value and an upper bound with UnlimitedMultiplicity.
        /// </summary>
        private static IIntermediateObject CreateMultiplicityBoundElement(string parentId, string boundName, IIntermediateObject boundObject)
        {
            string id = boundObject.Identifier;
            string value;
            switch (boundObject.GetSysMLType())
            {
                case AllSysMLTypes.LiteralInteger:
                case AllSysMLTypes.LiteralRational:
                    value = boundObject.GetPropertyValue(UmlAndEaProperties.PropertyName.LiteralValue, UmlAndEaProperties.SysMLNamespace);
                    break;
                case AllSysMLTypes.LiteralInfinity:
                    value = UmlAndEaProperties.PropertyValue.UnlimitedMultiplicity;
                    break;
                default:
                    value = "";
                    break;
            }
            return CreateIntermediateObject(id, parentId, boundName, UmlAndEaProperties.PropertyValue.MultiplicityBoundType, null, value, null, null, UmlAndEaProperties.PropertyValue.MultiplicityBoundStereotype, null);
        }

        internal static IIntermediateObject CreateIntermediateObject(string id, string ownerId, string name, string type, string target, string value, string multiplicity, string source, string stereotype, string originalId)
        {
            // Callers that pass no id get one derived from owner and name, so two connectors with
            // the same owner and name receive the same id.
            if (id == null)
                id = GuidGenerator.GetGuid(ownerId, name);

            MetaInfoBuilder metaInfo = new();
            // Every object built here is tagged for the t_connector table, including the
            // multiplicity bounds and membership links.
            MetaInfoExtensions.SetTableTypeTag(metaInfo, EaTable.t_connector);

            IntermediateObjectBuilder b = new(metaInfo, id);
            // All ten arguments are written as given, null or not, under the connector namespace,
            // so each connector exposes the same property set.
            b.AddOrUpdateProperty(EaProperties.ea_guid, ConnectorPropertyNamespace, id, null);
            b.AddOrUpdateProperty(UmlAndEaProperties.PropertyName.Parent_ID, ConnectorPropertyNamespace, ownerId, null);
            b.AddOrUpdateProperty(UmlAndEaProperties.PropertyName.Name, ConnectorPropertyNamespace, name, null);
            b.AddOrUpdateProperty(UmlAndEaProperties.PropertyName.Type, ConnectorPropertyNamespace, type, null);
            b.AddOrUpdateProperty(UmlAndEaProperties.PropertyName.TargetConnectionID, ConnectorPropertyNamespace, target, null);
            b.AddOrUpdateProperty(UmlAndEaProperties.PropertyName.Value, ConnectorPropertyNamespace, value, null);
            b.AddOrUpdateProperty(UmlAndEaProperties.PropertyName.Multiplicity, ConnectorPropertyNamespace, multiplicity, null);
            b.AddOrUpdateProperty(UmlAndEaProperties.PropertyName.SourceConnectionID, ConnectorPropertyNamespace, source, null);
            b.AddOrUpdateProperty(EaProperties.Stereotype, ConnectorPropertyNamespace, stereotype, null);
            b.AddOrUpdateProperty(MyUmlProperties.Tags.OriginalId, ConnectorPropertyNamespace, originalId, null);
            return b.ToIntermediateObject();
        }
    }
}
