/*
 * Builds custom property filter groups in the caller's list. A property name and its type are
 * turned into a section, group, display name and identifier, and the property is then added to the
 * matching group or to a new one. System properties go into one fixed group, while tagged value
 * names are split at their "::" separators. Any exception is logged as a warning through the given
 * logger and not rethrown.
 */
using System.Collections.Generic;
using AlraNex.Backend.Implementation.Models.CustomPropertyFilters;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.DataContracts.Model.Branches;
using Microsoft.Extensions.Logging;
using System;
using System.Linq;

namespace AlraNex.Backend.Implementation.Services
{
    public class CustomPropertyFilterService
    {
        public void AddCustomPropertyFilterGroup(List<CustomPropertyFilterGroup> result, string name, PropertyType type,
            ILogger logger)
        {
            try
            {
                string? section = null;
                string? group = null;
                string? displayName = null;
                string? identifier = null;
                switch (type)
                {
                    case PropertyType.SystemProperty:
                        section = "Properties Section";
                        group = "Element Properties";
                        displayName = name;
                        identifier = name;
                        break;
                    case PropertyType.TaggedValue:
                        var firstSeparatorIndex = name.IndexOf("::");
                        var lastSeparatorIndex = name.LastIndexOf("::");
                        if (firstSeparatorIndex <= lastSeparatorIndex)
                        {
                            // A name without "::" goes into the fallback "Other Tagged Values"
                            // section, using the full name for both display and identifier.
                            if (firstSeparatorIndex < 0)
                            {
                                section = "Other Tagged Values";
                                group = "Tagged Values";
                                displayName = name;
                                identifier = name;
                            }
                            else
                            {
                                // For "A::B::C" the section is "A", the group is "A::B", the
                                // display name is "C" and the identifier is "A::B::C". With one
                                // separator, as in "A::C", section and group are both "A".
                                section = name[..firstSeparatorIndex];
                                group = name[..lastSeparatorIndex];
                                displayName = name[(lastSeparatorIndex + 2)..];
                                identifier = group + "::" + displayName;
                            }
                        }
                        break;
                }

                // The values stay null for any type other than the two handled cases, so such
                // properties add nothing.
                if (displayName != null && identifier != null && section != null && group != null)
                {
                    var property = new CustomPropertyFilterProperty(displayName, identifier);
                    var matchingGroups = result.Where(cpf => cpf.Section == section && cpf.Group == group);
                    if (matchingGroups.Any())
                    {
                        // We representing tagged value properties as in MagicDraw -> replacing group if needed
                        CustomPropertyFilterGroup group2Add = matchingGroups.First();
                        // The first matching group is taken out and rebuilt from its properties
                        // plus the new one, then appended, so an updated group moves to the end of
                        // the list.
                        result.Remove(group2Add);
                        group2Add.Properties.Add(property);
                        result.Add(new CustomPropertyFilterGroup(section, group, group2Add.Properties));
                    }
                    else
                    {
                        result.Add(new CustomPropertyFilterGroup(
                            section,
                            group,
                            new SortedSet<CustomPropertyFilterProperty>() { property }));
                    }
                }
            }
            catch (Exception e)
            {
                // A failure, such as a null tagged value name, is only logged; the list keeps
                // whatever changes were already made.
                logger.LogWarning(e, e.Message);
            }
        }
    }
}
