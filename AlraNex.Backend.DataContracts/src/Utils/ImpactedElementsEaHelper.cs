/*
 * Gathers short-coded descriptive properties of model objects from the left, right and merged
 * branches into one set. Each non-null object implementing IMyUmlElement contributes its author,
 * version and status tagged values, its alias, its stereotype names and, for diagrams, its diagram
 * type, each paired with a one-character code from ShortPropertyNames. The HashSet merges
 * identical pairs across branches, so an author shared by left and right appears once, while
 * differing values give separate pairs under the same code.
 */
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.Profiles;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Converter.MyUmlAndEa;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.DataContracts.Model.Branches;

namespace AlraNex.Backend.DataContracts.Utils
{
    /// <summary>
    /// Utilities for commit commands filling ImpactedElements.EaSpecificProperties.
    ///
    /// Note: <paramref name="elements"/> is expected to be of the type
    /// MelteBex.DataModels.WeltaTro.MetaData.IModelObject.
    /// </summary>
    public static class ImpactedElementsEaHelper
    {
        /// <summary>
        /// Returns an empty set when every entry is null, belongs to a branch not listed in the
        /// switch, or is not a UML element.
        /// </summary>
        public static HashSet<KeyValuePair<char, string>> FindEaSpecificProperties(TinyKeyValueList<IModelObject> elements)
        {
            var eaSpecificProperties = new HashSet<KeyValuePair<char, string>>();

            foreach (KeyValuePair<Branch, IModelObject> item in elements)
            {
                if (item.Value == null)
                {
                    continue;
                }

                switch (item.Key)
                {
                    case Branch.Left:
                    case Branch.Right:
                    case Branch.Merged:
                        // Other model kinds carry none of these properties. This continue moves on
                        // to the next branch entry, not just out of the switch.
                        if (item.Value is not IMyUmlElement umlElement)
                        {
                            continue;
                        }

                        // Only the first tagged value with this name is read. FirstOrDefault
                        // yields null when there is none, and the check below drops both null and
                        // empty values.
                        string author = umlElement.GetTaggedValueByName("EA Specifics 1.0::Author")
                            .Select(tv => tv.Value).FirstOrDefault();

                        if (!string.IsNullOrEmpty(author))
                        {
                            eaSpecificProperties.Add(new KeyValuePair<char, string>(ShortPropertyNames.Author, author));
                        }

                        // Alias is read only when the element also implements IMyNamedElementExt;
                        // otherwise the null-conditional yields null and nothing is added.
                        string alias = (umlElement as IMyNamedElementExt)?.Alias;
                        if (!string.IsNullOrEmpty(alias))
                        {
                            eaSpecificProperties.Add(new KeyValuePair<char, string>(ShortPropertyNames.Alias, alias));
                        }

                        foreach (IMyStereotype stereotype in umlElement.Stereotypes)
                        {
                            if (!string.IsNullOrEmpty(stereotype.Name))
                            {
                                eaSpecificProperties.Add(new KeyValuePair<char, string>(ShortPropertyNames.Stereotype, stereotype.Name));
                            }
                        }

                        string version = umlElement.GetTaggedValueByName("EA Specifics 1.0::Version")
                            .Select(tv => tv.Value).FirstOrDefault();

                        if (!string.IsNullOrEmpty(version))
                        {
                            eaSpecificProperties.Add(new KeyValuePair<char, string>(ShortPropertyNames.Version, version));
                        }

                        string status = umlElement.GetTaggedValueByName("EA Specifics 1.0::Status")
                            .Select(tv => tv.Value).FirstOrDefault();

                        if (!string.IsNullOrEmpty(status))
                        {
                            eaSpecificProperties.Add(new KeyValuePair<char, string>(ShortPropertyNames.Status, status));
                        }

                        // Shares the Status code with the value above, so an element with both
                        // tags adds two Status pairs when the values differ and one when they
                        // match.
                        string statusSysMl = umlElement.GetTaggedValueByName("EA Specifics 1.0::requirement::Status")
                            .Select(tv => tv.Value).FirstOrDefault();

                        if (!string.IsNullOrEmpty(statusSysMl))
                        {
                            eaSpecificProperties.Add(new KeyValuePair<char, string>(ShortPropertyNames.Status, statusSysMl));
                        }

                        // Tests the same object as umlElement. The diagram type is stored as its
                        // ToString() text.
                        if (item.Value is IMyDiagram diagram)
                        {
                            eaSpecificProperties.Add(new KeyValuePair<char, string>(ShortPropertyNames.DiagramType, diagram.DiagramType.ToString()));
                        }

                        break;
                }
            }
            return eaSpecificProperties;
        }
    }
}
