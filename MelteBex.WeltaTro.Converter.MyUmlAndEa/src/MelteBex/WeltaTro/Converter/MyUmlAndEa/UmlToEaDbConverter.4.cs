/*
 * Turns UML Artifact and Behavior elements into EA database conversion data, as one part of a
 * partial converter class. Convert_Artifact first gives the element Artifact defaults in the
 * object table. Meta info can redirect it to a package, and each target identifier under the
 * connector reference key rewrites its table, type and object type. For the "Port" case it also
 * walks the element's owned Property children and adds one attribute reference container per child
 * to the returned data. Convert_Behavior only records the Event entry, and both methods return
 * true.
 */
using MelteBex.DataModels.WeltaTro.MetaData;
using System.Linq;
using System;
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.WeltaTro.Converters;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Extensions;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa
{
    public partial class UmlToEaDbConverter : UmlTypeConverter<ToEaDBConversionData>
    {
        /// <summary>
        /// The defaults set first stand only when no later step overrides them, so a plain artifact
        /// ends up as an Artifact row in the object table.
        /// </summary>
        protected override bool Convert_Artifact(ToEaDBConversionData data)
        {
            data.Table = EaTable.t_object;
            data.Type = AllEaTypes.Artifact;
            data.ObjectType = "Artifact";
            bool IsPkgAddedByConvertForLateBinsIntoAnotherPkg = false;
            string ActualPkgInEa = data.Original.GetMetaInfo(ToEaDBRef.AddMetaArtifact_ActualPackageInEa);
            if (!string.IsNullOrEmpty(ActualPkgInEa))
            {
                // The value "-1" moves the element to the package table and sets the flag, so the
                // method returns before the popup entry is written.
                if (ActualPkgInEa == "-1")
                {
                    data.Table = EaTable.t_package;
                    data.Type = AllEaTypes.Package;
                    data.ObjectType = string.Empty;
                    IsPkgAddedByConvertForLateBinsIntoAnotherPkg = true;
                }
            }
            // The tag is copied to the new object only when it is non-empty; the Enumeration,
            // Enum, Port and Block cases below overwrite it with their own constants.
            var ExtendedObjectIdentifier = data.Original.GetTag(UmlToEaDB.ExtobjRef_ExtendedObjectIdentifier, "", null);
            if (!string.IsNullOrEmpty(ExtendedObjectIdentifier))
            {
                data.New.SetMetaInfo(UmlToEaDB.ExtobjRef_ExtendedObjectIdentifier, ExtendedObjectIdentifier);
            }

            // Null identifiers are dropped and the rest become strings that are handled in
            // sequence, so later matches override earlier ones; "Package" followed by "Interface"
            // ends as the package table with Interface type, and the flag stays set.
            var ConnectorSuoMemberInitiatingArtifacts = MetaInfoExtensions.GetTargetIdentifiers(data.OutReferences, UmlToEaDB.ConSuoRef_ConnectorSuoMemberInitiatingArtifact)
                .Where(x => x != null).Select(x => x.ToString());
            foreach (var XType in ConnectorSuoMemberInitiatingArtifacts)
            {
                switch (XType)
                {
                    // Only the table changes here, so type and object type stay as Artifact or
                    // whatever an earlier case set.
                    case "Model":
                        data.Table = EaTable.t_package;
                        break;
                    case "Package":
                        data.Table = EaTable.t_package;
                        data.Type = AllEaTypes.Package;
                        data.ObjectType = string.Empty;
                        IsPkgAddedByConvertForLateBinsIntoAnotherPkg = true;
                        break;
                    case "Interface":
                        data.Type = AllEaTypes.Interface;
                        break;
                    case "Class":
                        // A class whose meta info reads "IsObject" is mapped to the Interface type
                        // with an empty object type instead of Class.
                        if (data.Original.GetMetaInfo(ToEaDBRef.AddMeta_ClassIsAnObject) ==
                            "IsObject")
                        {
                            data.Type = AllEaTypes.Interface;
                            data.ObjectType = string.Empty;
                        } else {
                            data.Type = AllEaTypes.Class;
                        }
                        break;
                    case "StateMachine":
                        data.Type = AllEaTypes.StateMachine;
                        data.ObjectType = "Activity";
                        break;
                    case "StateNode":
                        data.Type = AllEaTypes.State;
                        data.ObjectType = "StateNode";
                        break;
                    case "ControlNode":
                        data.Type = AllEaTypes.Activity;
                        data.ObjectType = "Null";
                        break;
                    case "Enumeration":
                        data.Type = AllEaTypes.Enumeration;
                        data.ObjectType = "Logical";
                        data.New.SetMetaInfo(UmlToEaDB.ExtobjRef_ExtendedObjectIdentifier, UmlToEaDB.ExtObjValue_EnumLiteral_ExtendedObjectIdentifier);
                        break;
                    case "Enum":
                        data.Type = AllEaTypes.Enumeration;
                        data.ObjectType = "Logical";
                        data.New.SetMetaInfo(UmlToEaDB.ExtobjRef_ExtendedObjectIdentifier, UmlToEaDB.ExtObjValue_Enum_ExtendedObjectIdentifier);
                        break;
                    case "Port":
                        data.Type = AllEaTypes.Port;
                        data.ObjectType = "Port";
                        data.New.SetMetaInfo(UmlToEaDB.ExtobjRef_ExtendedObjectIdentifier, UmlToEaDB.ExtObjValue_Port_ExtendedObjectIdentifier);

                        // Owned children are looked up in the source repository by the artifact's
                        // identifier, and only those whose UML type is Property are used.
                        var Children = SourceRepository.GetOwned(data.Identifier);

                        foreach (var child in Children)
                        {
                            var ChildElement = SourceRepository.GetObject(child);
                            if (ChildElement.GetUmlType() == AllUmlTypes.Property)
                            {
                                string CReferenceElementName = ChildElement.GetPropertyValue("Name", "_BLANK_", null);
                                string C_BOOL_isComposite = FindTagValueBySuffix(ChildElement, "Composite", "");
                                // Every '@' is removed from the reference, and an empty result is
                                // replaced by a fixed GUID string so the packed description always
                                // has a property value.
                                string ReferenceElementType = GetPropertyReferenceGuidByMetaOrgetPropertyValueOrContextEvaluation(ChildElement).Replace("@", "");
                                if (String.IsNullOrEmpty(ReferenceElementType)) { ReferenceElementType = "{00000000-0000-0000-0000-000000000000}"; }
                                string CReferenceElement_GUID_or_Invalid = FindTagValueBySuffix(ChildElement, UmlToEaDB.AsssumptionConstant_Ref_ReferenceElement, "");
                                // The name is cleared and the type replaced by the placeholder
                                // constant only when both hold: the composite tag equals the true
                                // constant, and the reference tag starts with the known prefix
                                // followed by "ZIP".
                                if (C_BOOL_isComposite == UmlToEaDB.AssumptionConstant_string_true)
                                {
                                    if (CReferenceElement_GUID_or_Invalid.StartsWith(UmlToEaDB.AssumptionConstant_invalidButWelKnown_GUID_+"ZIP"))
                                    {
                                        CReferenceElementName="";
                                        ReferenceElementType = UmlToEaDB.AsssumptionConstants_AnotherPoInvalidvButUsefulButWelKnown_GUID_ZIP_WithinEaGuid_AsGlyphPlaceholder;
                                    }
                                }
                               
                                // The container's name is the child's name after "Port: ", and its
                                // packed text carries the name, the composite flag and the
                                // reference type between "<n>" separators.
                                data.AddToReturn(
                                    CreateEaMetaAttributeRefDataContainer(data.New.Object,
                                        data.Table, "Port: " + CReferenceElementName,
                                        string.Empty, "<n> attribute=" + CReferenceElementName +
                                                      "|ak_attribute|||0|0||||2||||||0||0||false||#NONE#||||||||||Port : "+ C_BOOL_isComposite + "<n>property=" + ReferenceElementType, null, null));

                                // Any Property child sets this flag, and the flag is never reset
                                // within this method.
                                data.SkipXRefCustomProperties = true;

                            }
                        }
                        break;
                    case "Block":
                        data.Type = AllEaTypes.Port;
                        data.ObjectType = "Port";
                        data.New.SetMetaInfo(UmlToEaDB.ExtobjRef_ExtendedObjectIdentifier, UmlToEaDB.ExtObjValue_PortAsBlock_ExtendedObjectIdentifier);
                        break;
                    default:
                        break;
                }
            }

            // An element turned into a package returns here without a popup entry.
            if (IsPkgAddedByConvertForLateBinsIntoAnotherPkg)
            {
                return true;
            }
            // The popup property is passed through NullIfContainedIn with the empty string as the
            // only listed value before it is stored.
            data.SetPdataEntry("Popup_Element_", StringExtensions2.NullIfContainedIn(data.Original.GetProperty("Popup_Element_", null, null), new string[] { string.Empty }));
            return true;
        }

        protected override bool Convert_Behavior(ToEaDBConversionData data)
        {
            // The same pattern is used for Event, with "Id:" as the listed value instead of the
            // empty string.
            data.SetPdataEntry("Event", StringExtensions2.NullIfContainedIn(data.Original.GetProperty("Event", null, null), new string[] { "Id:" }));

            return true;
        }
    }
}
