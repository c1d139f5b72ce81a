/*
 * Request shapes that pair an element command with an optional impacted-elements query.
 */
using System.Collections.Generic;

namespace AlraNex.Backend.DataContracts.Models.Commands
{
    public class CommandRequest
    {
        public MultiElementCommand Command;
        public ImpactedElementsQuery Query;
    }

    public class ElementCommand
    {
        public string Key;
        public bool NoQuery;
    }

    /// <summary>
    /// Inherits Key and NoQuery, so a single Key sits beside the Keys list.
    /// </summary>
    public class MultiElementCommand : ElementCommand
    {
        public List<string> Keys;
    }
}
