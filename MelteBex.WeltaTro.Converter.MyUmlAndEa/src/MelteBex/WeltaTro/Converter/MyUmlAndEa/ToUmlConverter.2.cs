/*
 * Turns one cross-reference record attached to the element being converted into references stored
 * on the conversion data, choosing what to record from the property name the record carries. Three
 * string fields are read from the record: the property name, the cross-reference type, and a value
 * that holds either one identifier or a description listing several GUIDs. For list-valued
 * properties the GUIDs are filtered to one object type, and each match goes through
 * AddSortedReference. Single-valued properties cast the whole value to Identifier and add it
 * directly, sorted, or as a property reference. Template-parameter properties instead collect
 * string pairs into three lists on the data.
 */
using System.Collections.Generic;
using System.Linq;

using MelteBex.DataModels.EaDb;
using MelteBex.WeltaTro.Adapter.ReadEaDB;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion;
using MelteBex.WeltaTro.Converters;
using MelteBex.WeltaTro.Extensions;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa
{
    public partial class ToUmlConverter : UmlTypeConverter<ToUmlConversionData>
    {
        /// <summary>
        /// Produces nothing directly: every result lands in data, either in ConvertedReferences,
        /// through AddSortedReference or AddPropertyReference, or in the template-parameter lists.
        /// Every case ends in return, so one record contributes references for at most one
        /// property; a property name matching no case leaves data unchanged.
        /// </summary>
        private void ProcessProperties(ToUmlConversionData data, IIntermediateObject interconnection)
        {
            // All three reads fall back to string.Empty, so a missing field shows up as empty
            // rather than as an absent value.
            var property = interconnection.GetPropertyValueEx(ClassificationXrefFields.Property, nameof(System.String), string.Empty);
            var xrefType = interconnection.GetPropertyValueEx(ClassificationXrefFields.Type, nameof(System.String), string.Empty);
            var maybeIdentifier = interconnection.GetPropertyValueEx(CoreFields.Tag.EaConnector.Start.Classifier, nameof(System.String), string.Empty);
            // An empty property name passes this check and reaches the switch, where it has no
            // effect unless a case label is empty.
            if (property == null)
            {
                return;
            }

            switch (property)
            {
                case CoreFields.Tag.EaConnector.PropertyContents.SrcImpl:
                    // The value is parsed into GUIDs and only those matching the Note type are
                    // kept; for example, a description listing three GUIDs, two of them notes,
                    // yields two Constraint references.
                    foreach (var identifier in maybeIdentifier.XRefDescription2Guids().Where(EaObjectType.Note.IsMatching))
                    {
                        AddSortedReference(data, identifier, ReferenceKinds.Constraint);
                    }
                    return;
                case CoreFields.Tag.EaConnector.PropertyContents.Classifiers:
                    foreach (var identifier in maybeIdentifier.XRefDescription2Guids().Where(EaObjectType.Classifier.IsMatching))
                    {
                        AddSortedReference(data, identifier, ReferenceKinds.Classifier);
                    }
                    return;
                case CoreFields.Tag.EaConnector.PropertyContents.Final:
                    // Single-identifier properties are skipped when the value is null or empty;
                    // otherwise the whole value is cast to Identifier, not parsed as a GUID list.
                    if (!string.IsNullOrEmpty(maybeIdentifier))
                    {
                        var identifier = (Identifier) maybeIdentifier;
                        AddSortedReference(data, identifier, ReferenceKinds.Final);
                        // The same identifier is recorded a second time as a Property-kind
                        // reference that carries the property name, alongside the Final reference.
                        AddPropertyReference(data.Identifier, identifier, property, ReferenceKinds.Property);
                    }
                    return;
                case CoreFields.Tag.EaConnector.PropertyContents.Virtual:
                    if (!string.IsNullOrEmpty(maybeIdentifier))
                    {
                        var identifier = (Identifier) maybeIdentifier;
                        // Virtual records the identifier both directly on ConvertedReferences and
                        // through AddSortedReference, whereas Final, Object and Source use only
                        // the sorted path.
                        data.ConvertedReferences.AddReference(data.Identifier, identifier, ReferenceKinds.Virtual);
                        AddSortedReference(data, identifier, ReferenceKinds.Virtual);
                        AddPropertyReference(data.Identifier, identifier, property, ReferenceKinds.Property);
                    }

                    return;
                case CoreFields.Tag.EaConnector.PropertyContents.Object:
                    if (!string.IsNullOrEmpty(maybeIdentifier))
                    {
                        var identifier = (Identifier) maybeIdentifier;
                        AddSortedReference(data, identifier, ReferenceKinds.Attribute);
                        AddPropertyReference(data.Identifier, identifier, property, ReferenceKinds.Property);
                    }

                    return;
                case CoreFields.Tag.EaConnector.PropertyContents.Instance:
                    if (!string.IsNullOrEmpty(maybeIdentifier))
                    {
                        var identifier = (Identifier) maybeIdentifier;
                        // Instance adds only the direct reference plus the property reference,
                        // with no sorted entry.
                        data.ConvertedReferences.AddReference(data.Identifier, identifier, ReferenceKinds.Instance);
                        AddPropertyReference(data.Identifier, identifier, property, ReferenceKinds.Property);
                    }

                    return;
                case CoreFields.Tag.EaConnector.PropertyContents.Source:
                    if (!string.IsNullOrEmpty(maybeIdentifier))
                    {
                        var identifier = (Identifier) maybeIdentifier;
                        AddSortedReference(data, identifier, ReferenceKinds.SourceAttribute);
                        AddPropertyReference(data.Identifier, identifier, property, ReferenceKinds.Property);
                    }

                    return;
                case CoreFields.Tag.EaConnector.PropertyContents.GeneralizationType:
                    if (!string.IsNullOrEmpty(maybeIdentifier))
                    {
                        // GeneralizationType yields only a BaseType reference and no property
                        // reference.
                        data.ConvertedReferences.AddReference(data.Identifier, (Identifier) maybeIdentifier, ReferenceKinds.BaseType);
                    }
                    return;
                case CoreFields.Tag.EaConnector.PropertyContents.Target:
                    if (!string.IsNullOrEmpty(maybeIdentifier))
                    {
                        var identifier = (Identifier) maybeIdentifier;
                        data.ConvertedReferences.AddReference(data.Identifier, identifier, ReferenceKinds.TargetAttribute);
                        AddPropertyReference(data.Identifier, identifier, property, ReferenceKinds.Property);
                    }
                    return;
                case CoreFields.Tag.EaConnector.PropertyContents.Realizes:
                    if (!string.IsNullOrEmpty(maybeIdentifier))
                    {
                        var identifier = (Identifier) maybeIdentifier;
                        data.ConvertedReferences.AddReference(data.Identifier, identifier, ReferenceKinds.Interface);
                        // The property reference for Realizes uses the Realization kind instead of
                        // Property, unlike the other single-identifier cases.
                        AddPropertyReference(data.Identifier, identifier, property, ReferenceKinds.Realization);
                    }
                    return;
                case CoreFields.Tag.EaConnector.PropertyContents.Receiver:
                    if (!string.IsNullOrEmpty(maybeIdentifier))
                    {
                        var identifier = (Identifier) maybeIdentifier;
                        data.ConvertedReferences.AddReference(data.Identifier, identifier, ReferenceKinds.Receiver);
                        AddPropertyReference(data.Identifier, identifier, property, ReferenceKinds.Property);
                    }
                    return;
                case CoreFields.Tag.EaConnector.PropertyContents.SrcClass:
                    // The source class counts only when the record's cross-reference type is
                    // Instance; the same property under any other type is ignored.
                    if (xrefType == ClassificationXrefTypes.Instance && !string.IsNullOrEmpty(maybeIdentifier))
                    {
                        data.ConvertedReferences.AddReference(data.Identifier, (Identifier) maybeIdentifier, ReferenceKinds.Source);
                    }

                    return;
                case CoreFields.Tag.EaConnector.PropertyContents.Type:
                    // The Type property is also limited to Instance records, and only GUIDs that
                    // match state machines are kept from the value.
                    if (xrefType == ClassificationXrefTypes.Instance)
                    {
                        foreach (var identifier in maybeIdentifier.XRefDescription2Guids().Where(EaObjectType.StateMachine.IsMatching))
                        {
                            AddSortedReference(data, identifier, ReferenceKinds.StateMachine);
                        }
                    }
                    return;
                case CoreFields.Tag.EaConnector.PropertyContents.Subtype:
                    foreach (var identifier in maybeIdentifier.XRefDescription2Guids().Where(EaObjectType.State.IsMatching))
                    {
                        AddSortedReference(data, identifier, ReferenceKinds.State);
                    }
                    return;
                case CoreFields.Tag.EaConnector.PropertyContents.Behaviors:
                    foreach (var identifier in maybeIdentifier.XRefDescription2Guids().Where(EaObjectType.Behavior.IsMatching))
                    {
                        AddSortedReference(data, identifier, ReferenceKinds.Behavior);
                    }
                    return;
                case CoreFields.Tag.EaConnector.PropertyContents.DstImpl:
                    // DstImpl accepts GUIDs that match either a note or a state machine.
                    foreach (var identifier in maybeIdentifier.XRefDescription2Guids().Where(EaObjectType.Note.Or(EaObjectType.StateMachine).IsMatching))
                    {
                        // The connector-type test does not depend on the loop variable, so for a
                        // given element every matched GUID takes the same branch.
                        if (data.Original.GetMetaInfo(CoreFields.Tag.EaConnector.Type) == AllEaTypes.Delegate.ToInvariantString())
                        {
                            // The redefined operation is read again for each matched GUID; when it
                            // is empty, the GUID produces nothing on the delegate branch.
                            var redefinedOperation = interconnection.GetPropertyValueEx(ClassificationXrefFields.DelegateRedefinedOperation, nameof(System.String), string.Empty);
                            if (!string.IsNullOrEmpty(redefinedOperation))
                            {
                                // Here the reference's source is the redefined operation rather
                                // than data.Identifier, and it is added with Add instead of
                                // AddReference.
                                data.ConvertedReferences.Add(new IntermediateReference((Identifier) redefinedOperation, identifier, ReferenceKinds.DelegateOperation));
                            }
                        }
                        else
                        {
                            // On connectors of any other type, each matched GUID becomes a
                            // Redefines reference from the element itself.
                            AddSortedReference(data, identifier, ReferenceKinds.Redefines);
                        }
                    }
                    return;
                // This label comes from the BusinessContents group rather than PropertyContents;
                // since it shares the switch, its string must differ from every other case label
                // or the switch does not compile.
                case CoreFields.Tag.EaConnector.BusinessContents.Stereotypes:
                    foreach (var identifier in maybeIdentifier.XRefDescription2Guids().Where(EaObjectType.Stereotype.IsMatching))
                    {
                        AddSortedReference(data, identifier, ReferenceKinds.Stereotype);
                    }

                    return;
                case CoreFields.Tag.EaConnector.PropertyContents.Connector:
                    foreach (var identifier in maybeIdentifier.XRefDescription2Guids().Where(EaObjectType.Connector.IsMatching))
                    {
                        // Connector GUIDs are recorded with the BaseData kind.
                        AddSortedReference(data, identifier, ReferenceKinds.BaseData);
                    }
                    return;
                case CoreFields.Tag.EaConnector.PropertyContents.Events:
                    foreach (var identifier in maybeIdentifier.XRefDescription2Guids().Where(EaObjectType.Event.IsMatching))
                    {
                        AddSortedReference(data, identifier, ReferenceKinds.Event);
                    }
                    return;
                case CoreFields.Tag.EaConnector.PropertyContents.DstClass:
                    foreach (var identifier in maybeIdentifier.XRefDescription2Guids().Where(EaObjectType.Class.IsMatching))
                    {
                        // Only GUIDs that match the class type become Target references.
                        AddSortedReference(data, identifier, ReferenceKinds.Target);
                    }
                    return;
                case CoreFields.Tag.EaConnector.PropertyContents.DiaDefault:
                    if (!string.IsNullOrEmpty(maybeIdentifier))
                    {
                        // The template parameter name is read from the same
                        // DelegateRedefinedOperation field that the delegate branch uses.
                        var templateParameter = interconnection.GetPropertyValueEx(ClassificationXrefFields.DelegateRedefinedOperation, nameof(System.String), string.Empty);
                        if (!string.IsNullOrEmpty(templateParameter))
                        {
                            // The pair stores the template parameter as key and the raw identifier
                            // string as value, with no cast to Identifier; nothing is stored
                            // unless both strings are non-empty.
                            data.DefaultTemplateParameterGuid.Add(new KeyValuePair<string, string>(templateParameter, maybeIdentifier));
                        }
                    }
                    return;
                case CoreFields.Tag.EaConnector.PropertyContents.FormalTemplateParameter:
                    if (!string.IsNullOrEmpty(maybeIdentifier))
                    {
                        var templateParameter = interconnection.GetPropertyValueEx(ClassificationXrefFields.DelegateRedefinedOperation, nameof(System.String), string.Empty);
                        if (!string.IsNullOrEmpty(templateParameter))
                        {
                            // Formal bindings use the same key/value layout as the defaults but go
                            // into a separate list.
                            data.FormalTemplateParameterBindingGuid.Add(new KeyValuePair<string, string>(templateParameter, maybeIdentifier));
                        }
                    }
                    return;
                case CoreFields.Tag.EaConnector.PropertyContents.ActualTemplateParameter:
                    if (!string.IsNullOrEmpty(maybeIdentifier))
                    {
                        var templateParameter = interconnection.GetPropertyValueEx(ClassificationXrefFields.DelegateRedefinedOperation, nameof(System.String), string.Empty);
                        if (!string.IsNullOrEmpty(templateParameter))
                        {
                            // Actual bindings likewise go into their own list, keyed by the
                            // template parameter string.
                            data.ActualTemplateParameterBindingGuid.Add(new KeyValuePair<string, string>(templateParameter, maybeIdentifier));
                        }
                    }
                    return;
                case CoreFields.Tag.EaConnector.BusinessContents.Redefines:
                    // A Redefines property counts only when the cross-reference type is
                    // Redefinition and the value is non-empty; the value is then treated as a
                    // single identifier, not as a GUID list.
                    if (xrefType == ClassificationXrefTypes.Redefinition && !string.IsNullOrEmpty(maybeIdentifier))
                    {
                        AddSortedReference(data, (Identifier) maybeIdentifier, ReferenceKinds.Redefinition);
                    }
                    return;
                case CoreFields.Tag.EaConnector.BusinessContents.Extensions:
                    // Only GUIDs that match the Element type become Extension references.
                    foreach (var identifier in maybeIdentifier.XRefDescription2Guids().Where(EaObjectType.Element.IsMatching))
                    {
                        AddSortedReference(data, identifier, ReferenceKinds.Extension);
                    }
                    return;
                case CoreFields.Tag.EaConnector.BusinessContents.Subsets:
                    // GUIDs for properties that this element subsets are recorded with the
                    // Superset kind.
                    foreach (var identifier in maybeIdentifier.XRefDescription2Guids().Where(EaObjectType.Property.IsMatching))
                    {
                        AddSortedReference(data, identifier, ReferenceKinds.Superset);
                    }
                    return;
            }
        }
    }
}
