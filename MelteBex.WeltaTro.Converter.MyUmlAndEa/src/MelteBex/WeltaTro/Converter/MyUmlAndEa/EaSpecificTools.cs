using System;
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.MyUml;
using MelteBex.DataModels.MyUml.Definitions;
using MelteBex.DataModels.MyUml.Uml2;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa;

public static class EaSpecificTools
{
    /// <summary>
    /// Every UML type whose definition specializes IUmlType; built once so the "Element" check can
    /// test membership without re-reading definitions per call.
    /// </summary>
    private static readonly IReadOnlyList<AllUmlTypes> AnyClassifier;

    static EaSpecificTools()
    {
        AnyClassifier = GetAllUmlTypesFromSpecialization(typeof(IUmlType));
    }

    private static List<AllUmlTypes> GetAllUmlTypesFromSpecialization(Type type)
    {
        return MyUmlDefinition.GetSpecializationsFor(type).Select(d => MyUmlDefinition.GetUmlTypeDefinition(d).UmlType).ToList();
    }
    
    /// <summary>
    /// True if the stereotype is applicable to the MyUml-Type. This method is a "infusion" between EA and MyUml since
    /// it works differently in EA and MyUml. One is a Enum, One will get translated from string.
    /// </summary>
    /// <param name="appliesTo">The stereotype EA data</param>
    /// <param name="eaTable">The EA-Table</param>
    /// <param name="eaType">The EA-type</param>
    /// <param name="umlType">the MyUml-Type</param>
    /// <returns></returns>
    public static bool IsStereotypeApplicable(string appliesTo, string eaTable, string eaType, AllUmlTypes umlType)
    {
        if (string.Equals(appliesTo, eaType, StringComparison.InvariantCultureIgnoreCase))
        {
            return true;
        }

        if (IsStereoTypeApplicable(appliesTo, eaTable, eaType, umlType))
        {
            return true;
        }

        if (string.IsNullOrEmpty(appliesTo))
        {
            return true;
        }

        if (!string.IsNullOrEmpty(eaType) && eaType.Contains("<separator>") && appliesTo.Contains(eaType))
        {
            return true;
        }

        // Splitting on spaces lets an appliesTo listing several EA types match any one of them;
        // only tried when the text contains the separator.
        if (appliesTo.Contains("<separator>") &&
            appliesTo.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)
                .Any(part => part.Equals(eaType, StringComparison.InvariantCultureIgnoreCase)))
        {
            return true;
        }

        // Compares against the lower-cased enum name as a substring, so an appliesTo naming a
        // longer type that contains this name also matches.
        if (appliesTo.Contains(umlType.ToString().ToLowerInvariant()))
        {
            return true;
        }

        if (appliesTo.Contains("<separator>") &&
            appliesTo.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)
                .Any(part => part.Equals(umlType.ToString().ToLowerInvariant(), StringComparison.InvariantCultureIgnoreCase)))
        {
            return true;
        }

        // An empty or null appliesTo means the stereotype is unrestricted and applies to any
        // element.
        return string.IsNullOrEmpty(appliesTo);
    }

    internal static bool IsStereoTypeApplicable(string appliesTo, string eaTable, string eaType, AllUmlTypes umlType)
    {
        // Arms are tried top to bottom; the unguarded "Element" arm ends all "Element" checks, so
        // any further "Element" case must be placed above it.
        return appliesTo switch
        {
            "Element" when eaTable == "t_object" && eaType == AllUmlTypes.Generalization.ToString() => true,
            "Connector" when eaType == AllUmlTypes.Association.ToString() => true,
            "Element" when eaType == AllUmlTypes.Package.ToString() => true,
            "Element" when eaTable == "t_diagramlinks" => true,
            "Connector" when umlType == AllUmlTypes.Association => true,
            "Element" when umlType == AllUmlTypes.Constraint => true,
            "Element" when umlType == AllUmlTypes.Interface || umlType == AllUmlTypes.MetaclassInterface => true,
            "Element" when eaTable == AllUmlTypes.Classifier.ToString() => true,
            "Connector" when eaType == AllUmlTypes.Dependency.ToString() => true,
            "Element" when AnyClassifier.Contains(umlType) => true,
            "Element" when umlType == AllUmlTypes.Class || umlType == AllUmlTypes.InstanceSpecification || umlType == AllUmlTypes.Device => true,
            "Element" => MyUmlDefinition.GetUmlTypeDefinition(umlType).ImplementedInterfaces.Any(i => i.Name.Equals("IEnumerationLiteral")),
            "Connector" when umlType == AllUmlTypes.ObjectFlow || umlType == AllUmlTypes.ControlFlow => true,
            _ => string.Equals(appliesTo, eaType, StringComparison.InvariantCultureIgnoreCase)
        };
    }

    /// <summary>
    /// Selects the correct stereotype in an IEnumerable by comparing the appliesTo and Enabled value of the EA Stereotype
    /// with the diagrams table and the current type.
    /// </summary>
    /// <param name="stereotypes">The list of stereotypes that should be checked</param>
    /// <param name="getAppliesTo">How you can map appliesTo out of T</param>
    /// <param name="eaTable">Current EA-Table e.g. t_diagram</param>
    /// <param name="eaType">currently applicable EA type</param>
    /// <param name="umlType">Current MyUmlType</param>
    /// <typeparam name="T"></typeparam>
    /// <returns></returns>
    public static T GetStereotypeApplicable<T>(IEnumerable<T> stereotypes, Func<T, string> getAppliesTo, string eaTable, string eaType, AllUmlTypes umlType)
    {
        var result = default(T);
        var fallBackMateClass = default(T);
        var fallBackEmptyAppliesTo = default(T);

        bool foundPreferedStereotype = false;
        bool foundMatchingStereotype = false;
        bool foundEmptyAppliesTo = false;
        
        // Keeps only the first stereotype found in each category, so input order decides ties.
        foreach (var stereotype in stereotypes)
        {
            var appliesTo = getAppliesTo(stereotype);

            // An exact, case-insensitive match with the EA type wins outright and stops the scan.
            if (!foundPreferedStereotype && string.Equals(appliesTo, eaType, StringComparison.InvariantCultureIgnoreCase))
            {
                result = stereotype;
                foundPreferedStereotype = true;
                break;
            }
            
            // A compatible stereotype is remembered but scanning continues in case a later one
            // matches exactly.
            if (!foundMatchingStereotype && IsStereoTypeApplicable(appliesTo, eaTable, eaType, umlType))
            {
                fallBackMateClass = stereotype;
                foundMatchingStereotype = true;
            }

            if (!foundEmptyAppliesTo && string.IsNullOrEmpty(appliesTo))
            {
                fallBackEmptyAppliesTo = stereotype;
                foundEmptyAppliesTo = true;
            }
        }

        // Priority is exact match, then compatible, then unrestricted; returns default(T) when
        // none apply, including for an empty list.
        if (foundPreferedStereotype)
        {
            return result;
        }

        if (foundMatchingStereotype)
        {
            return fallBackMateClass;
        }
        return fallBackEmptyAppliesTo;
    }
}
