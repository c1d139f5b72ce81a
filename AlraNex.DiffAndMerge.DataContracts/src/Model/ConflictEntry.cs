/*
 * Holds one merge conflict: its level, title, description and associated merge rule, plus the
 * names of properties modified on branch A and on branch B. The constructor fixes level, title,
 * description and rule, since their setters are private. The two property lists start empty, and
 * callers fill them or replace them through the public setters.
 */
using System.Collections.Generic;
using AlraNex.DiffAndMerge.DataContracts.Service;

namespace AlraNex.DiffAndMerge.DataContracts.Model
{
    public class ConflictEntry
    {
        private string _title;
        private string _description;
        
        private IMergeRule _rule;
        
        private List<string> _modifiedPropertiesA;
        private List<string> _modifiedPropertiesB;
        
        private Level _level;

        public Level Level
        {
            get => _level;
	        private set => _level = value;
        }

        public string Title
        {
            get => _title;
	        private set => _title = value;
        }

        public string Description
        {
            get => _description;
	        private set => _description = value;
        }

        public IMergeRule Rule
        {
            get => _rule;
	        private set => _rule = value;
        }

        public List<string> ModifiedPropertiesA
        {
            get => _modifiedPropertiesA;
	        set => _modifiedPropertiesA = value;
        }

        public List<string> ModifiedPropertiesB
        {
            get => _modifiedPropertiesB;
	        set => _modifiedPropertiesB = value;
        }

        public ConflictEntry(Level level, string title, string description, IMergeRule rule)
        {
            Rule = rule;
            Title = title;
            Level = level;
            Description = description;

            // Both lists are created here so callers can add names at once without a null check.
            // The public setters can still swap in another list, including null.
            ModifiedPropertiesA = new List<string>();
            ModifiedPropertiesB = new List<string>();
        }

        public override string ToString()
        {
            // Gives the level, a dash, the title, the bracketed description, a blank line, then
            // the rule's own text. A null rule or description interpolates as empty text.
            return $"{Level}-{Title} [{Description}] \n\n {Rule}";
        }
    }
}
