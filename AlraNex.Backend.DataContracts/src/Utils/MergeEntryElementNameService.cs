/*
 * Builds display, diff, icon and type labels (an ElementNames) for the model objects of a merge
 * entry. The entry-level overload tries the Target object, then Source, then Base, and takes the
 * first non-empty result. The per-object overload dispatches on ModelType to a UML or a SysML v2
 * builder. The UML path gets its names from the MyUmlUtils.GetReadableName extension and its types
 * from EaTypeHelper, and the private helpers turn types, stereotypes and diagram kinds into icon
 * classes and type descriptions.
 */
using System.Linq;
using AlraNex.Backend.DataContracts.Models.ViewModels;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.DataContracts.Model.Branches;
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.MyUml;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.MySysML2;

namespace AlraNex.Backend.DataContracts.Utils
{
    public class MergeEntryElementNameService
    {
        /// <summary>
        /// Branch order sets the priority: Target wins even when Source or Base would also give a
        /// name. A null branch object yields empty names through the null check in the other
        /// overload.
        /// </summary>
        public static ElementNames GetElementNames(TinyKeyValueList<IModelObject> mergeEntryModelObjects)
        {
            ElementNames elementNames = GetElementNames(mergeEntryModelObjects[Branch.Target]);
            if (!elementNames.IsEmpty())
            {
                return elementNames;
            }
            elementNames = GetElementNames(mergeEntryModelObjects[Branch.Source]);
            if (!elementNames.IsEmpty())
            {
                return elementNames;
            }
            elementNames = GetElementNames(mergeEntryModelObjects[Branch.Base]);
            if (!elementNames.IsEmpty())
            {
                return elementNames;
            }

            // Reached only when all three branches give empty names. The result from Base is
            // reused, so only its three name fields change, to the unnamed marker.
            elementNames.DisplayName = MyUmlUtils.Unnamed;
            elementNames.DiffName = MyUmlUtils.Unnamed;
            elementNames.DiffNameWithoutType = MyUmlUtils.Unnamed;
            return elementNames;
        }

        /// <summary>
        /// Null input and model types other than Uml and Sysmlv2 both give a new ElementNames with
        /// nothing filled in.
        /// </summary>
        public static ElementNames GetElementNames(IModelObject modelObject)
        {
            if (modelObject is null)
            {
                return new ElementNames();
            }

            ElementNames elementName;

            switch (modelObject.ModelType)
            {
                case ModelType.Uml:
                    elementName = GetUmlElementNames(modelObject as IMyNamedElement);
                    break;
                case ModelType.Sysmlv2:
                    elementName = GetSysmlv2ElementNames(modelObject as IMySysMLElement);
                    break;
                default:
                    elementName = new ElementNames();
                    break;
            }

            return elementName;
        }

        private static ElementNames GetSysmlv2ElementNames(IMySysMLElement element)
        {
            var elementName = new ElementNames
            {
                Guid = element.Identifier.Id
            };

            // DisplayName falls back to the unnamed marker plus the SysML type: a nameless element
            // with SysMLType T shows "[unnamed]: T". The two diff names take DeclaredName as is,
            // with no fallback.
            string _sysmlName = element.Name;
            if (string.IsNullOrEmpty(_sysmlName))
            {
                _sysmlName = $"{MyUmlUtils.Unnamed}: {element.SysMLType}";
            }

            elementName.DisplayName = _sysmlName;
            elementName.DiffName = element.DeclaredName;
            elementName.DiffNameWithoutType = element.DeclaredName;
            elementName.AdditionalTypeInformation = string.Empty;
            // The SysML type name serves as both icon class and type description. No additional
            // type text or stereotype is set.
            elementName.IconClass = element.SysMLType.ToString();
            elementName.IconPath = IconUtils.ResolveIconFileSysML2(element.SysMLType);
            elementName.TypeDescription = element.SysMLType.ToString();

            return elementName;
        }

        /// <summary>
        /// Both diff names come from GetReadableName. DiffName carries the type suffix, and
        /// DiffNameWithoutType is the plain name.
        /// </summary>
        private static ElementNames GetUmlElementNames(IMyNamedElement element)
        {
            ElementNames elementName = new ElementNames();
            elementName.Guid = element.Identifier.Id;

            // name
            elementName.DiffName = element.GetReadableName().DisplayName;
            elementName.DiffNameWithoutType = element.GetReadableName(false, false).DisplayName;

            // pretty type
            AllEaTypes? eaType = EaTypeHelper.GetEaType(element);
            // The EA type may be null or default, in which case GetIconClass falls back to the UML
            // type name.
            AllUmlTypes umlType = EaTypeHelper.GetUmlType(element);

            elementName.AdditionalTypeInformation = GetAdditionalTypeInformation(element);
            elementName.IconClass = GetIconClass(element, eaType, umlType);
            // The icon path is resolved from the icon class set on the previous line, so that
            // assignment must come first.
            elementName.IconPath = IconUtils.ResolveIconFileUml(element.Stereotype?.Name, elementName.IconClass);
            elementName.TypeDescription = GetPrettyTypeName(element, umlType);
            elementName.StereotypeName = element.Stereotype?.Name;

            // Comments, constraints, typed elements and instance specifications keep the typed
            // diff name as their display name, so a typed element "speed" of type Real shows
            // "speed:Real". All other elements show the name without the type.
            elementName.DisplayName = elementName.DiffName;
            if (umlType != AllUmlTypes.Comment
                && umlType != AllUmlTypes.Constraint
                && !(element is IMyTypedElement)
                && !(element is IMyInstanceSpecification)
                )
            {
                elementName.DisplayName = elementName.DiffNameWithoutType;
            }

            return elementName;
        }

        /// <summary>
        /// Shows the primary stereotype in guillemets and appends "..." when the element has more
        /// than one stereotype, so "block" with two stereotypes gives "«block...»". With no primary
        /// stereotype and at most one listed, the result is an empty string.
        /// </summary>
        private static string GetAdditionalTypeInformation(IMyNamedElement element)
        { 
            // Stereotype
            string stereotypeNames = element.Stereotype?.Name;
            if (stereotypeNames == null)
            {
                stereotypeNames = string.Empty;
            }

            string extraDotsForStereotype = string.Empty;
            if (element.Stereotypes?.Count() > 1)
            {
                extraDotsForStereotype = "...";
            }

            string displayedString = stereotypeNames + extraDotsForStereotype;

            if (!string.IsNullOrWhiteSpace(displayedString))
            {
                return $"«{displayedString}»";
            }

            return "";
        }

        /// <summary>
        /// A known, non-default EA type takes precedence; otherwise the UML type name is used. Both
        /// paths render diagrams as "&lt;DiagramType&gt;Diagram".
        /// </summary>
        private static string GetIconClass(IModelObject modelObject, AllEaTypes? eaType, AllUmlTypes umlType)
        {
            if (eaType != null && eaType != default(AllEaTypes))
            {
                return GetEaTypeName(modelObject, (AllEaTypes)eaType);
            }
            return GetPrettyTypeName(modelObject, umlType);
        }

        /// <summary>
        /// Objects that are IMyDiagram are named after their diagram kind, so DiagramType X gives
        /// "XDiagram". Any other type, or a diagram object that is not an IMyDiagram, uses the enum
        /// name.
        /// </summary>
        private static string GetEaTypeName(IModelObject modelObject, AllEaTypes type)
        {
            if (type == AllEaTypes.Diagram)
            {
                var diagram = modelObject as IMyDiagram;
                if (diagram != null)
                {
                    return $"{diagram.DiagramType}Diagram";
                }
            }

            return type.ToString();
        }

        private static string GetPrettyTypeName(IModelObject modelObject, AllUmlTypes type)
        {
            // Diagrams are detected by comparing the enum's text with "Diagram"; every other type
            // goes through ToStringFast.
            if (type.ToString() == "Diagram")
            {
                var diagram = modelObject as IMyDiagram;
                if (diagram != null)
                {
                    return $"{diagram.DiagramType}Diagram";
                }
            }

            return type.ToStringFast();
        }
    }
}
