/*
 * Holds the mutable state shared while an option set parses. This is the option currently matched
 * and the name and index under which it was found. It also owns a value collection, created once
 * in the constructor and bound to this context.
 */
namespace AlraNex.Backend.DataContracts.Utils;

public class OptionContext
{
    private readonly OptionValueCollection c;
    private readonly OptionSet set;
    private Option option;
    private string name;
    private int index;

    public OptionContext(OptionSet set)
    {
        this.set = set;
        this.c = new OptionValueCollection(this);
    }

    public Option Option
    {
        get { return option; }
        set { option = value; }
    }

    public string OptionName
    {
        get { return name; }
        set { name = value; }
    }

    public int OptionIndex
    {
        get { return index; }
        set { index = value; }
    }

    public OptionSet OptionSet
    {
        get { return set; }
    }

    public OptionValueCollection OptionValues
    {
        get { return c; }
    }
}
