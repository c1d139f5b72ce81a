/*
 * Decides whether a stereotype fits a model element by comparing the stereotype's applies-to text
 * with the element's EA table name, EA type and UML type kind. IsStereotypeApplicableByGeneralRule
 * maps known keywords to a fixed test. IsStereotypeApplicable combines that test with exact, token
 * and substring matches into a yes/no answer. GetStereotypeApplicable picks one stereotype from a
 * sequence by priority. The only shared state is the list of element types, which the static
 * constructor fills once before any member runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.MyUml.MetaData.Definitions;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.WeltaTro.ModelTyping;

namespace MelteBex.WeltaTro.Common {
    public static class EaSpecificTools {
        /// <summary>
        /// UML type kinds that the Uml type definitions list as specializations of IMyUmlElement;
        /// read-only after the static constructor and used only by the "classifier" keyword.
        /// </summary>
        private static readonly IReadOnlyList<AllUmlTypes> elementTypes;

        static EaSpecificTools() {
            elementTypes = GetElementTypes();
        }

        /// <summary>
        /// Maps each specialization returned for IMyUmlElement to its type definition's AllUmlTypes
        /// value; ToList materializes the result so the lookup runs only once.
        /// </summary>
        private static List<AllUmlTypes> GetElementTypes() {
            return ModelTypeDefinitions.Uml.GetSpecializationsFor(nameof(IMyUmlElement))
                                       .Select(type => ModelTypeDefinitions.Uml.GetTypeDefinition(type).Type)
                                       .ToList();
        }

        /// <summary>
        /// Lowercases appliesTo once and switches on it, so keywords match in any casing; each
        /// keyword case applies its own test and ignores the arguments it does not name. Example:
        /// appliesTo "Lane" with umlType ActivityPartition gives true whatever eaTable and eaType
        /// are.
        /// </summary>
        public static bool IsStereotypeApplicableByGeneralRule(string appliesTo, string? eaTable, string eaType,
                                                               AllUmlTypes umlType) {
            switch (appliesTo.ToLowerInvariant()) {
                ////Trivially umlType == %EaTable%-Stereotype:
                ////PackageGroup, PackageSpecification, PseudostateChoice,
                case "packagegroup":
                    return eaTable == "t_package";
                case "packagespecification":
                    return eaTable == "t_diagram";
                case "pseudostatechoice":
                    return eaType == "Choice";
                ////TimeConstraint: EA type vs uml-type: WhenEvent -> EventException, TimeEvent -> TimeBasedEvent
                case "whenevent":
                    return umlType == AllUmlTypes.ChangeEvent;
                case "timeevent":
                    return umlType == AllUmlTypes.TimeEvent;
                ////New EA types: UCBlockedElement (Class), UCIterationPoint/UCIterativePoint (ActionNode)
                case "ucblockedelement":
                    return eaType == "UCBlockedElement";
                case "uciterationpoint":
                case "uciterativepoint":
                    return eaType == "UCIterationPoint";
                // Here appliesTo is the keyword itself, so these three cases are true only when
                // eaTable, eaType or the UML type name, respectively, equals that keyword ignoring
                // case.
                case "eatable":
                    return string.Equals(appliesTo, eaTable, StringComparison.InvariantCultureIgnoreCase);
                case "eatype":
                    return string.Equals(appliesTo, eaType, StringComparison.InvariantCultureIgnoreCase);
                case "umltype":
                    return string.Equals(appliesTo, umlType.ToString(), StringComparison.InvariantCultureIgnoreCase);
                ////Structured Classifier
                case "classifier":
                    return elementTypes.Contains(umlType);
                ////BEGIN OF DETECT USE BY ACTOR
                case "actornode":
                    return umlType == AllUmlTypes.Actor;
                case "bpmnactorpool": // shortened bpmn20Ext::BpmnActorPool
                case "lane":
                    return umlType == AllUmlTypes.ActivityPartition;
                case "bpmnbusinessrole": // shortened businessProcessExt::BpmnBusinessRole
                case "role":
                    return false; // AllUmlTypes has no BPMN participant / business role kind
                // Unknown keywords fall back to the UML type name compared case-insensitively,
                // then to the structured-classifier test; the type definition is fetched even when
                // appliesTo is not that keyword. Example: appliesTo "Actor" with umlType Actor is
                // true through the name check.
                default:
                    ////END OF DETECT USE BY ACTOR
                    if (appliesTo.ToLowerInvariant() == umlType.ToString().ToLowerInvariant())
                        return true;

                    // Check whether element of type is clearly identified as a subtype of another type
                    var typeDef = ModelTypeDefinitions.Uml.GetTypeDefinition(umlType);

                    // A structured classifier kind accepts the keyword naming that kind.
                    return string.Equals(appliesTo, "structuredclassifier", StringComparison.InvariantCultureIgnoreCase)
                        && typeDef.ImplementedInterfaces.Any(type => type.Name.Equals("IStructuredClassifier"));
            }
        }

        /// <summary>
        /// The result is the OR of all checks below, tried from most specific to most general and
        /// returning at the first that holds; true means the stereotype may be applied to the
        /// element.
        /// </summary>
        public static bool IsStereotypeApplicable(string appliesTo, string? eaTable, string? eaType,
                                                  AllUmlTypes umlType) {
            if (string.Equals(appliesTo, eaType, StringComparison.InvariantCultureIgnoreCase))
                return true;

            ////If now specific applicability rule is defined, the EA-Type is applicable:
            if (IsStereotypeApplicableByGeneralRule(appliesTo, eaTable, eaType, umlType))
                return true;

            // For EA types containing a colon, a case-sensitive substring test is enough: eaType
            // "ext:Start" is found inside appliesTo "ext:Start ext:End".
            if (!string.IsNullOrEmpty(eaType)) {
                /////* EvenExt-Profil*/: Contains(EaType)
                if (eaType.Contains(":")
                 && appliesTo.Contains(eaType))
                    return true;
            }

            // A colon in appliesTo marks a space-separated list, and any token equal to eaType
            // ignoring case counts. Example: "ext:Start Activity" with eaType "activity" matches
            // on the second token.
            if (appliesTo.Contains(":") &&
                appliesTo.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)
                         .Any(part => part.Equals(eaType, StringComparison.InvariantCultureIgnoreCase)))
                return true;

            // Case-sensitive substring test against the lowercased UML type name, so appliesTo
            // must spell the kind in lower case here; mixed-case tokens are caught by the next
            // check only when appliesTo contains a colon.
            if (appliesTo.Contains(umlType.ToString().ToLowerInvariant()))
                return true;

            if (appliesTo.Contains(":") &&
                appliesTo.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)
                         .Any(part => part.Equals(umlType.ToString().ToLowerInvariant(), StringComparison.InvariantCultureIgnoreCase)))
                return true;

            // An empty applies-to text is a wildcard that fits every element.
            if (string.IsNullOrEmpty(appliesTo))
                return true;

            return false;
        }

        /// <summary>
        /// Chooses one stereotype in three tiers: the first whose applies-to text equals eaType
        /// ignoring case, else the first that passes the general rule, else the first with an empty
        /// applies-to text. Returns default when none qualifies. Unlike IsStereotypeApplicable, it
        /// does not consider token or substring matches.
        /// </summary>
        public static T? GetStereotypeApplicable<T>(IEnumerable<T> stereotypes, Func<T, string> getAppliesTo,
                                                    string? eaTable,
                                                    string eaType, AllUmlTypes umlType) {
            var found       = false;
            var generalRuleFound = false;
            var wildcardFound = false;

            T? best = default;
            T? generalRuleMatch = default;
            T? wildcardMatch = default;
            foreach (var stereotype in stereotypes) {
                var appliesTo = getAppliesTo(stereotype);
                // An exact EA type match is final, so the loop stops there, and any general-rule
                // or wildcard candidates found earlier are discarded.
                if (!found
                 && string.Equals(appliesTo, eaType, StringComparison.InvariantCultureIgnoreCase)) {
                    best = stereotype;
                    found = true;
                    break;
                }
                // Each flag keeps the first candidate of its tier, so later stereotypes of the
                // same tier never replace it. Example: with umlType ActivityPartition and
                // stereotypes A (""), B ("lane"), C (equal to eaType), the result is C; without C
                // it is B; without B and C it is A.
                if (!generalRuleFound
                 && IsStereotypeApplicableByGeneralRule(appliesTo, eaTable, eaType, umlType)) {
                    generalRuleMatch = stereotype;
                    generalRuleFound = true;
                }
                if (!wildcardFound
                 && string.IsNullOrEmpty(appliesTo)) {
                    wildcardMatch = stereotype;
                    wildcardFound  = true;
                }
            }
            if (found)
                return best;
            else if (generalRuleFound)
                return generalRuleMatch;
            else
                return wildcardMatch;
        }
    }
}
