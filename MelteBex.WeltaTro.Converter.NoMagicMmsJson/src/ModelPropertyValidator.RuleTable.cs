/*
 * Builds, once per process, the static lookup data that ModelPropertyValidator checks model
 * elements against. The static constructor fills two shared fields: a list of four UML element
 * kinds, and a dictionary that maps an element-type name to an ElementSpec listing the attributes
 * expected for that type. Every name, attribute group, attribute key and value is fetched from
 * StringTable by numeric id while the constructor runs, so the table's text is resolved before any
 * validator code can read these fields. The other parts of the partial class only read this data;
 * nothing here mutates it after construction.
 */
using System.Collections.Generic;
using MelteBex.DataModels.MyUml.Uml2;

internal partial class ModelPropertyValidator
{
    /// <summary>
    /// The runtime runs this static constructor exactly once, before the first access to any static
    /// member or the first instance is created, so every validator sees the same fully built
    /// tables. If anything inside throws, such as a StringTable lookup failing or a repeated
    /// dictionary key, the runtime wraps the error in a TypeInitializationException. After that the
    /// type stays unusable for the rest of the process, and every later use rethrows that
    /// exception. The work therefore has to stay free of failures that depend on input: it reads
    /// only constants and StringTable.
    /// </summary>
    static ModelPropertyValidator()
    {
        // The enum members listed here are StateMachine, Package, Class and DataType, and umlTypes
        // holds exactly these four, in this order. A membership test such as
        // umlTypes.Contains(kind) returns true only for these four, and false for every other
        // AllUmlTypes value. To have another kind treated the same way, add its enum member here;
        // removing one drops that kind from any such check.
        umlTypes = new List<AllUmlTypes>() { AllUmlTypes.StateMachine, AllUmlTypes.Package, AllUmlTypes.Class, AllUmlTypes.DataType };

        // The collection initializer calls Add once per entry, so each key must be unique under
        // the default ordinal, case-sensitive string comparison. That includes two different ids
        // that StringTable resolves to equal text, which would throw on the second Add. Each
        // ElementSpec keeps its ElementAttribute entries in the order written, and each entry
        // passes three StringTable strings; in two entries the middle argument is the literal
        // empty string. Most specs open with the same run of shared attributes before their own.
        // The spec stored under key 7991 is built with the name from id 7997, so its key and its
        // own name come from different ids.
        rulesByName = new Dictionary<string, ElementSpec>()
        {
            { StringTable.GetString(13259), new ElementSpec(StringTable.GetString(13259))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15451), StringTable.GetString(15395)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15403), StringTable.GetString(15408)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15418), StringTable.GetString(15363))
                    }
                }
            },
            { StringTable.GetString(15375), new ElementSpec(StringTable.GetString(15375))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15585), StringTable.GetString(15602)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15559), StringTable.GetString(15570)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15521), StringTable.GetString(15527), StringTable.GetString(15546)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15507), StringTable.GetString(15716)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15739), StringTable.GetString(15699))
                    }
                }
            },
            { StringTable.GetString(15527), new ElementSpec(StringTable.GetString(15527))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15617), StringTable.GetString(15643)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15861), StringTable.GetString(15821)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15781), StringTable.GetString(15752)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15993), StringTable.GetString(15948)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15907), StringTable.GetString(15935)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15899), StringTable.GetString(16125)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(16063), StringTable.GetString(16227)),
                        new ElementAttribute(StringTable.GetString(16198), StringTable.GetString(16223), StringTable.GetString(16141)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(16374), StringTable.GetString(16295)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(16270), StringTable.GetString(14404))
                    }
                }
            },
            { StringTable.GetString(14387), new ElementSpec(StringTable.GetString(14387))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15521), StringTable.GetString(15527), StringTable.GetString(15546))
                    }
                }
            },
            { StringTable.GetString(14522), new ElementSpec(StringTable.GetString(14522))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(14714), StringTable.GetString(14686)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(14830), StringTable.GetString(14798)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15521), StringTable.GetString(15527), StringTable.GetString(15546)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(14748), StringTable.GetString(14972)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(14932), StringTable.GetString(14893)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(14852), StringTable.GetString(14877)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15092), StringTable.GetString(15046)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15009), StringTable.GetString(15036))
                    }
                }
            },
            { StringTable.GetString(15003), new ElementSpec(StringTable.GetString(15003))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15139), StringTable.GetString(15105)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15329), StringTable.GetString(15358)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15521), StringTable.GetString(15527), StringTable.GetString(9329)),
                        new ElementAttribute(StringTable.GetString(15521), StringTable.GetString(9289), StringTable.GetString(9264)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15092), StringTable.GetString(9461))
                    }
                }
            },
            { StringTable.GetString(9419), new ElementSpec(StringTable.GetString(9419))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15617), StringTable.GetString(15643)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15781), StringTable.GetString(15752)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(16063), StringTable.GetString(16227)),
                        new ElementAttribute(StringTable.GetString(16198), StringTable.GetString(16223), StringTable.GetString(16141)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(16270), StringTable.GetString(14404))
                    }
                }
            },
            { StringTable.GetString(9708), new ElementSpec(StringTable.GetString(9708))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15585), StringTable.GetString(15602)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(9613), StringTable.GetString(9825)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15521), StringTable.GetString(15527), StringTable.GetString(15546)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(9804), StringTable.GetString(9762)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(9781), StringTable.GetString(9734)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15507), StringTable.GetString(15716)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(9961), StringTable.GetString(9949))
                    }
                }
            },
            { StringTable.GetString(9918), new ElementSpec(StringTable.GetString(9918))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15585), StringTable.GetString(15602)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(9613), StringTable.GetString(9825)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15521), StringTable.GetString(15527), StringTable.GetString(15546)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15507), StringTable.GetString(15716))
                    }
                }
            },
            { StringTable.GetString(9994), new ElementSpec(StringTable.GetString(9994))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(10235), StringTable.GetString(10195)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15617), StringTable.GetString(15643)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15781), StringTable.GetString(15752)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(16063), StringTable.GetString(16227)),
                        new ElementAttribute(StringTable.GetString(16198), StringTable.GetString(16223), StringTable.GetString(16141))
                    }
                }
            },
            { StringTable.GetString(8271), new ElementSpec(StringTable.GetString(8271))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15617), StringTable.GetString(15643)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(8199), StringTable.GetString(8219)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15781), StringTable.GetString(15752)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(16198), StringTable.GetString(16223), StringTable.GetString(16141)),
                        new ElementAttribute(StringTable.GetString(16198), StringTable.GetString(8548), StringTable.GetString(8574))
                    }
                }
            },
            { StringTable.GetString(8542), new ElementSpec(StringTable.GetString(8542))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15617), StringTable.GetString(15643)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15861), StringTable.GetString(15821)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(8199), StringTable.GetString(8219)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15781), StringTable.GetString(15752)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(16063), StringTable.GetString(16227)),
                        new ElementAttribute(StringTable.GetString(16198), StringTable.GetString(16223), StringTable.GetString(16141)),
                        new ElementAttribute(StringTable.GetString(16198), StringTable.GetString(8548), StringTable.GetString(8574)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(16270), StringTable.GetString(14404))
                    }
                }
            },
            { StringTable.GetString(8789), new ElementSpec(StringTable.GetString(8789))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15585), StringTable.GetString(15602)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15521), StringTable.GetString(15527), StringTable.GetString(15546)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(8947), StringTable.GetString(8902)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(8923), StringTable.GetString(8881)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15507), StringTable.GetString(15716)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15092), StringTable.GetString(8840))
                    }
                }
            },
            { StringTable.GetString(8859), new ElementSpec(StringTable.GetString(8859))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15585), StringTable.GetString(15602)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(9017), StringTable.GetString(8980)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15521), StringTable.GetString(15527), StringTable.GetString(15546)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(8947), StringTable.GetString(8902)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(8923), StringTable.GetString(8881)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(11360), StringTable.GetString(11380)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15507), StringTable.GetString(15716)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15739), StringTable.GetString(15699))
                    }
                }
            },
            { StringTable.GetString(11354), new ElementSpec(StringTable.GetString(11354))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(11511), StringTable.GetString(11478))
                    }
                }
            },
            { StringTable.GetString(11446), new ElementSpec(StringTable.GetString(11446))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15585), StringTable.GetString(15602)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(9017), StringTable.GetString(8980)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15521), StringTable.GetString(15527), StringTable.GetString(15546)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(8947), StringTable.GetString(8902)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(8923), StringTable.GetString(8881)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(11738), StringTable.GetString(11696)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(11650), StringTable.GetString(11478)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15507), StringTable.GetString(15716)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15739), StringTable.GetString(15699))
                    }
                }
            },
            { StringTable.GetString(11902), new ElementSpec(StringTable.GetString(11902))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(14714), StringTable.GetString(14686)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(14830), StringTable.GetString(14798)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15521), StringTable.GetString(15527), StringTable.GetString(15546)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(14748), StringTable.GetString(14972)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(14852), StringTable.GetString(14877)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15092), StringTable.GetString(15046)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15009), StringTable.GetString(15036))
                    }
                }
            },
            { StringTable.GetString(11905), new ElementSpec(StringTable.GetString(11905))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(16198), StringTable.GetString(12070), StringTable.GetString(12094))
                    }
                }
            },
            { StringTable.GetString(12049), new ElementSpec(StringTable.GetString(12049))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15617), StringTable.GetString(15643)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15861), StringTable.GetString(15821)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15781), StringTable.GetString(15752)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(16063), StringTable.GetString(16227)),
                        new ElementAttribute(StringTable.GetString(16198), StringTable.GetString(16223), StringTable.GetString(16141)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(16270), StringTable.GetString(14404))
                    }
                }
            },
            { StringTable.GetString(10306), new ElementSpec(StringTable.GetString(10306))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441))
                    }
                }
            },
            { StringTable.GetString(10268), new ElementSpec(StringTable.GetString(10268))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15617), StringTable.GetString(15643)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15781), StringTable.GetString(15752)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(16063), StringTable.GetString(16227)),
                        new ElementAttribute(StringTable.GetString(16198), StringTable.GetString(16223), StringTable.GetString(16141)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(16270), StringTable.GetString(14404))
                    }
                }
            },
            { StringTable.GetString(10570), new ElementSpec(StringTable.GetString(10570))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441))
                    }
                }
            },
            { StringTable.GetString(10524), new ElementSpec(StringTable.GetString(10524))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(10743), StringTable.GetString(10663)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(16198), StringTable.GetString(10794), StringTable.GetString(10815))
                    }
                }
            },
            { StringTable.GetString(10760), new ElementSpec(StringTable.GetString(10760))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(10782)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(10912), StringTable.GetString(10936))
                    }
                }
            },
            { StringTable.GetString(10892), new ElementSpec(StringTable.GetString(10892))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15617), StringTable.GetString(15643)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(8199), StringTable.GetString(8219)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15781), StringTable.GetString(15752)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(16198), StringTable.GetString(16223), StringTable.GetString(16141)),
                        new ElementAttribute(StringTable.GetString(16198), StringTable.GetString(8548), StringTable.GetString(8574))
                    }
                }
            },
            { StringTable.GetString(11048), new ElementSpec(StringTable.GetString(11048))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15617), StringTable.GetString(15643)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15861), StringTable.GetString(15821)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15781), StringTable.GetString(15752)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(11058), StringTable.GetString(11021)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(16063), StringTable.GetString(16227)),
                        new ElementAttribute(StringTable.GetString(16198), StringTable.GetString(16223), StringTable.GetString(16141)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(16270), StringTable.GetString(14404))
                    }
                }
            },
            { StringTable.GetString(11236), new ElementSpec(StringTable.GetString(11236))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15451), StringTable.GetString(15395)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15403), StringTable.GetString(15408)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15418), StringTable.GetString(15363))
                    }
                }
            },
            { StringTable.GetString(11259), new ElementSpec(StringTable.GetString(11259))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(11211), StringTable.GetString(11221)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(11231), StringTable.GetString(11181)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15585), StringTable.GetString(15602)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(11195), StringTable.GetString(11143)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15521), StringTable.GetString(15527), StringTable.GetString(15546)),
                        new ElementAttribute(StringTable.GetString(15521), StringTable.GetString(15527), StringTable.GetString(9329)),
                        new ElementAttribute(StringTable.GetString(15521), StringTable.GetString(9289), StringTable.GetString(9264)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15507), StringTable.GetString(15716))
                    }
                }
            },
            { StringTable.GetString(11155), new ElementSpec(StringTable.GetString(11155))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(11165), StringTable.GetString(5220)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(5231), StringTable.GetString(5234)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(5241), StringTable.GetString(5188))
                    }
                }
            },
            { StringTable.GetString(5241), new ElementSpec(StringTable.GetString(5241))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(5197), StringTable.GetString(5213)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(5161), StringTable.GetString(5174)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(5127), StringTable.GetString(5130)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(5137), StringTable.GetString(5149)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(5353), StringTable.GetString(5363)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15993), StringTable.GetString(15948)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(11165), StringTable.GetString(5220)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(5373), StringTable.GetString(5316)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(5327), StringTable.GetString(5338)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(5289), StringTable.GetString(5305)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(5310), StringTable.GetString(5261)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(5272), StringTable.GetString(5477)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(5486), StringTable.GetString(5501)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(5450), StringTable.GetString(5468)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(5427), StringTable.GetString(5381)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15092), StringTable.GetString(15046)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(5400), StringTable.GetString(5605))
                    }
                }
            },
            { StringTable.GetString(5614), new ElementSpec(StringTable.GetString(5614))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(5627), StringTable.GetString(5576)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(5593), StringTable.GetString(5544)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(5563), StringTable.GetString(5514)),
                        new ElementAttribute(StringTable.GetString(16198), StringTable.GetString(12070), StringTable.GetString(5533)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(5739), StringTable.GetString(5756))
                    }
                }
            },
            { StringTable.GetString(5714), new ElementSpec(StringTable.GetString(5714))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15521), StringTable.GetString(15527), StringTable.GetString(15546)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(5726), StringTable.GetString(5668)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(5674), StringTable.GetString(5685)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(5634), StringTable.GetString(5647)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(5658), StringTable.GetString(5867)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15403), StringTable.GetString(5882)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15418), StringTable.GetString(11696)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(5829), StringTable.GetString(5834))
                    }
                }
            },
            { StringTable.GetString(5843), new ElementSpec(StringTable.GetString(5843))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15585), StringTable.GetString(15602)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15521), StringTable.GetString(15527), StringTable.GetString(15546)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15507), StringTable.GetString(15716)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15092), StringTable.GetString(5796))
                    }
                }
            },
            { StringTable.GetString(5811), new ElementSpec(StringTable.GetString(5811))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15617), StringTable.GetString(15643)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15781), StringTable.GetString(15752)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(16063), StringTable.GetString(16227)),
                        new ElementAttribute(StringTable.GetString(16198), StringTable.GetString(16223), StringTable.GetString(16141))
                    }
                }
            },
            { StringTable.GetString(5818), new ElementSpec(StringTable.GetString(5818))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15521), StringTable.GetString(15527), StringTable.GetString(15546))
                    }
                }
            },
            { StringTable.GetString(5769), new ElementSpec(StringTable.GetString(5769))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15403), StringTable.GetString(15408)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15418), StringTable.GetString(15363))
                    }
                }
            },
            { StringTable.GetString(5778), new ElementSpec(StringTable.GetString(5778))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(5994), StringTable.GetString(6015)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(5968), StringTable.GetString(5922)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(10235), StringTable.GetString(10195)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15617), StringTable.GetString(15643)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15781), StringTable.GetString(15752)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(16063), StringTable.GetString(16227)),
                        new ElementAttribute(StringTable.GetString(16198), StringTable.GetString(16223), StringTable.GetString(16141)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(5940), StringTable.GetString(5889))
                    }
                }
            },
            { StringTable.GetString(5900), new ElementSpec(StringTable.GetString(5900))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(6112), StringTable.GetString(6129)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(6142), StringTable.GetString(6100)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15585), StringTable.GetString(15602)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15521), StringTable.GetString(15527), StringTable.GetString(15546)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(11738), StringTable.GetString(11696)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15507), StringTable.GetString(15716))
                    }
                }
            },
            { StringTable.GetString(6058), new ElementSpec(StringTable.GetString(6058))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(6031), StringTable.GetString(6039)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(4192), StringTable.GetString(4200)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(4210), StringTable.GetString(4218)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(4167), StringTable.GetString(4174))
                    }
                }
            },
            { StringTable.GetString(4186), new ElementSpec(StringTable.GetString(4186))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15617), StringTable.GetString(15643)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15861), StringTable.GetString(15821)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15781), StringTable.GetString(15752)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(16063), StringTable.GetString(16227)),
                        new ElementAttribute(StringTable.GetString(16198), StringTable.GetString(16223), StringTable.GetString(16141)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(16270), StringTable.GetString(14404))
                    }
                }
            },
            { StringTable.GetString(4131), new ElementSpec(StringTable.GetString(4131))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(16198), StringTable.GetString(12070), StringTable.GetString(4138)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(4145), StringTable.GetString(4157)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15092), StringTable.GetString(15046))
                    }
                }
            },
            { StringTable.GetString(4106), new ElementSpec(StringTable.GetString(4106))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(5627), StringTable.GetString(5576)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(5593), StringTable.GetString(5544)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(5563), StringTable.GetString(5514)),
                        new ElementAttribute(StringTable.GetString(16198), StringTable.GetString(12070), StringTable.GetString(5533)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(5739), StringTable.GetString(5756))
                    }
                }
            },
            { StringTable.GetString(4127), new ElementSpec(StringTable.GetString(4127))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15092), StringTable.GetString(15046)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(4334), StringTable.GetString(4345)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(4349), StringTable.GetString(4292))
                    }
                }
            },
            { StringTable.GetString(4296), new ElementSpec(StringTable.GetString(4296))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441))
                    }
                }
            },
            { StringTable.GetString(4316), new ElementSpec(StringTable.GetString(4316))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15403), StringTable.GetString(4266)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15418), StringTable.GetString(4225))
                    }
                }
            },
            { StringTable.GetString(4243), new ElementSpec(StringTable.GetString(4243))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15617), StringTable.GetString(15643)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15781), StringTable.GetString(15752)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(16063), StringTable.GetString(16227)),
                        new ElementAttribute(StringTable.GetString(16198), StringTable.GetString(16223), StringTable.GetString(16141)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(4255), StringTable.GetString(4455))
                    }
                }
            },
            { StringTable.GetString(4471), new ElementSpec(StringTable.GetString(4471))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(16198), StringTable.GetString(12070), StringTable.GetString(5533))
                    }
                }
            },
            { StringTable.GetString(4424), new ElementSpec(StringTable.GetString(4424))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15617), StringTable.GetString(15643)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15861), StringTable.GetString(15821)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15781), StringTable.GetString(15752)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(16063), StringTable.GetString(16227)),
                        new ElementAttribute(StringTable.GetString(16198), StringTable.GetString(16223), StringTable.GetString(16141)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(16270), StringTable.GetString(14404))
                    }
                }
            },
            { StringTable.GetString(4447), new ElementSpec(StringTable.GetString(4447))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(14714), StringTable.GetString(14686)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(14830), StringTable.GetString(14798)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15521), StringTable.GetString(15527), StringTable.GetString(15546)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(14748), StringTable.GetString(14972)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(14852), StringTable.GetString(14877)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15092), StringTable.GetString(15046)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15009), StringTable.GetString(15036))
                    }
                }
            },
            { StringTable.GetString(4397), new ElementSpec(StringTable.GetString(4397))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15585), StringTable.GetString(15602)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(4413), StringTable.GetString(4352)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(11195), StringTable.GetString(11143)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15521), StringTable.GetString(15527), StringTable.GetString(15546)),
                        new ElementAttribute(StringTable.GetString(15521), StringTable.GetString(15527), StringTable.GetString(9329)),
                        new ElementAttribute(StringTable.GetString(15521), StringTable.GetString(9289), StringTable.GetString(9264)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15507), StringTable.GetString(15716))
                    }
                }
            },
            { StringTable.GetString(4359), new ElementSpec(StringTable.GetString(4359))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(4368), StringTable.GetString(4377)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(16198), StringTable.GetString(12070), StringTable.GetString(4382)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15092), StringTable.GetString(15046))
                    }
                }
            },
            { StringTable.GetString(4582), new ElementSpec(StringTable.GetString(4582))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(4591), StringTable.GetString(4545)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15403), StringTable.GetString(4564)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15418), StringTable.GetString(4512))
                    }
                }
            },
            { StringTable.GetString(4529), new ElementSpec(StringTable.GetString(4529))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15617), StringTable.GetString(15643)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(8199), StringTable.GetString(8219)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15781), StringTable.GetString(15752)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(16198), StringTable.GetString(16223), StringTable.GetString(16141)),
                        new ElementAttribute(StringTable.GetString(16198), StringTable.GetString(8548), StringTable.GetString(8574))
                    }
                }
            },
            { StringTable.GetString(4539), new ElementSpec(StringTable.GetString(4539))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(5197), StringTable.GetString(5213)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(5161), StringTable.GetString(5174)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(5127), StringTable.GetString(5130)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(5137), StringTable.GetString(5149)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(5353), StringTable.GetString(5363)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15993), StringTable.GetString(15948)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(11165), StringTable.GetString(5220)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(5373), StringTable.GetString(5316)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(5327), StringTable.GetString(5338)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(5310), StringTable.GetString(5261)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(5272), StringTable.GetString(5477)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(5450), StringTable.GetString(5468)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(5427), StringTable.GetString(5381)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15092), StringTable.GetString(15046)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(5400), StringTable.GetString(5605))
                    }
                }
            },
            { StringTable.GetString(4486), new ElementSpec(StringTable.GetString(4486))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15521), "", StringTable.GetString(4503))
                    }
                }
            },
            { StringTable.GetString(4705), new ElementSpec(StringTable.GetString(4705))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(16063), StringTable.GetString(16227)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(4714), StringTable.GetString(4722)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(4673), StringTable.GetString(4682)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(4690), StringTable.GetString(4700))
                    }
                }
            },
            { StringTable.GetString(4645), new ElementSpec(StringTable.GetString(4645))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15521), StringTable.GetString(15527), StringTable.GetString(15546))
                    }
                }
            },
            { StringTable.GetString(4659), new ElementSpec(StringTable.GetString(4659))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15521), StringTable.GetString(15527), StringTable.GetString(15546))
                    }
                }
            },
            { StringTable.GetString(4666), new ElementSpec(StringTable.GetString(4666))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(4621), StringTable.GetString(10782)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15617), StringTable.GetString(15643)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15861), StringTable.GetString(15821)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15781), StringTable.GetString(15752)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15907), StringTable.GetString(15935)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(4624), StringTable.GetString(4635)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(16063), StringTable.GetString(16227)),
                        new ElementAttribute(StringTable.GetString(16198), StringTable.GetString(16223), StringTable.GetString(16141)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(16374), StringTable.GetString(16295)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(16270), StringTable.GetString(14404))
                    }
                }
            },
            { StringTable.GetString(4834), new ElementSpec(StringTable.GetString(4834))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(4192), StringTable.GetString(4200))
                    }
                }
            },
            { StringTable.GetString(4841), new ElementSpec(StringTable.GetString(4841))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(4854), StringTable.GetString(4806)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15403), StringTable.GetString(4822)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15418), StringTable.GetString(4771))
                    }
                }
            },
            { StringTable.GetString(4781), new ElementSpec(StringTable.GetString(4781))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(4799), StringTable.GetString(4744)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(4757), StringTable.GetString(4766)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(4841), StringTable.GetString(4971)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15092), StringTable.GetString(4989))
                    }
                }
            },
            { StringTable.GetString(4937), new ElementSpec(StringTable.GetString(4937))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15403), StringTable.GetString(4945)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15418), StringTable.GetString(4897))
                    }
                }
            },
            { StringTable.GetString(4906), new ElementSpec(StringTable.GetString(4906))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(4922), StringTable.GetString(4886)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(5090), StringTable.GetString(5111)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15403), StringTable.GetString(5069)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15418), StringTable.GetString(5024))
                    }
                }
            },
            { StringTable.GetString(5047), new ElementSpec(StringTable.GetString(5047))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15521), StringTable.GetString(15527), StringTable.GetString(15546))
                    }
                }
            },
            { StringTable.GetString(4995), new ElementSpec(StringTable.GetString(4995))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(5310), StringTable.GetString(5261)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(5002), StringTable.GetString(5012)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(14714), StringTable.GetString(14686)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(5353), StringTable.GetString(5363)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(5373), StringTable.GetString(5316)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(14830), StringTable.GetString(14798)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15521), StringTable.GetString(15527), StringTable.GetString(15546)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(14748), StringTable.GetString(14972)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(5272), StringTable.GetString(5477)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(14852), StringTable.GetString(14877)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15092), StringTable.GetString(15046)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15009), StringTable.GetString(15036)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(5400), StringTable.GetString(5605))
                    }
                }
            },
            { StringTable.GetString(5022), new ElementSpec(StringTable.GetString(5022))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(16198), StringTable.GetString(12070), StringTable.GetString(5533)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(7284), StringTable.GetString(7233))
                    }
                }
            },
            { StringTable.GetString(7247), new ElementSpec(StringTable.GetString(7247))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(7261), StringTable.GetString(7204)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15092), StringTable.GetString(15046))
                    }
                }
            },
            { StringTable.GetString(7217), new ElementSpec(StringTable.GetString(7217))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15617), StringTable.GetString(15643)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15861), StringTable.GetString(15821)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15781), StringTable.GetString(15752)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15907), StringTable.GetString(15935)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(16063), StringTable.GetString(16227)),
                        new ElementAttribute(StringTable.GetString(16198), StringTable.GetString(16223), StringTable.GetString(16141)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(16374), StringTable.GetString(16295)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(16270), StringTable.GetString(14404))
                    }
                }
            },
            { StringTable.GetString(7229), new ElementSpec(StringTable.GetString(7229))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(5627), StringTable.GetString(5576)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(5593), StringTable.GetString(5544)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(5563), StringTable.GetString(5514)),
                        new ElementAttribute(StringTable.GetString(16198), StringTable.GetString(12070), StringTable.GetString(5533)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(5739), StringTable.GetString(5756)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(7187), StringTable.GetString(7192)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(7393), StringTable.GetString(7398))
                    }
                }
            },
            { StringTable.GetString(10794), new ElementSpec(StringTable.GetString(10794))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(5726), StringTable.GetString(7407)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(7415), StringTable.GetString(7371))
                    }
                }
            },
            { StringTable.GetString(7383), new ElementSpec(StringTable.GetString(7383))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(16063), StringTable.GetString(16227)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(7332), StringTable.GetString(7357)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(7300), StringTable.GetString(7320)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(7526), StringTable.GetString(7488)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(7500), StringTable.GetString(7469)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(7426), StringTable.GetString(7437))
                    }
                }
            },
            { StringTable.GetString(7446), new ElementSpec(StringTable.GetString(7446))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15617), StringTable.GetString(15643)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15781), StringTable.GetString(15752)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(16063), StringTable.GetString(16227)),
                        new ElementAttribute(StringTable.GetString(16198), StringTable.GetString(16223), StringTable.GetString(16141))
                    }
                }
            },
            { StringTable.GetString(7648), new ElementSpec(StringTable.GetString(7648))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15451), StringTable.GetString(15395)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15403), StringTable.GetString(15408)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15418), StringTable.GetString(15363))
                    }
                }
            },
            { StringTable.GetString(7671), new ElementSpec(StringTable.GetString(7671))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15521), StringTable.GetString(15527), StringTable.GetString(9329)),
                        new ElementAttribute(StringTable.GetString(15521), StringTable.GetString(9289), StringTable.GetString(9264))
                    }
                }
            },
            { StringTable.GetString(7635), new ElementSpec(StringTable.GetString(7635))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(7642), StringTable.GetString(7599)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15521), StringTable.GetString(15527), StringTable.GetString(15546)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(7552), StringTable.GetString(7563))
                    }
                }
            },
            { StringTable.GetString(7570), new ElementSpec(StringTable.GetString(7570))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(7581), StringTable.GetString(7780)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15092), StringTable.GetString(9461))
                    }
                }
            },
            { StringTable.GetString(7791), new ElementSpec(StringTable.GetString(7791))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(7804), StringTable.GetString(7746)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15092), StringTable.GetString(15046))
                    }
                }
            },
            { StringTable.GetString(7752), new ElementSpec(StringTable.GetString(7752))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(7804), StringTable.GetString(7746)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15092), StringTable.GetString(15046))
                    }
                }
            },
            { StringTable.GetString(7769), new ElementSpec(StringTable.GetString(7769))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15092), StringTable.GetString(15046))
                    }
                }
            },
            { StringTable.GetString(7717), new ElementSpec(StringTable.GetString(7717))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(7804), StringTable.GetString(7746)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15092), StringTable.GetString(15046))
                    }
                }
            },
            { StringTable.GetString(7729), new ElementSpec(StringTable.GetString(7729))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(7804), StringTable.GetString(7746)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15092), StringTable.GetString(15046))
                    }
                }
            },
            { StringTable.GetString(7743), new ElementSpec(StringTable.GetString(7743))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(7804), StringTable.GetString(7746)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15092), StringTable.GetString(15046))
                    }
                }
            },
            { StringTable.GetString(7703), new ElementSpec(StringTable.GetString(7703))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15585), StringTable.GetString(15602)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(7710), StringTable.GetString(7916)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(11195), StringTable.GetString(11143)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15521), StringTable.GetString(15527), StringTable.GetString(15546)),
                        new ElementAttribute(StringTable.GetString(15521), StringTable.GetString(15527), StringTable.GetString(9329)),
                        new ElementAttribute(StringTable.GetString(15521), StringTable.GetString(9289), StringTable.GetString(9264)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15507), StringTable.GetString(15716))
                    }
                }
            },
            { StringTable.GetString(7930), new ElementSpec(StringTable.GetString(7930))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15521), StringTable.GetString(15527), StringTable.GetString(15546))
                    }
                }
            },
            { StringTable.GetString(4192), new ElementSpec(StringTable.GetString(4192))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(7876), StringTable.GetString(7888)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(16198), StringTable.GetString(12070), StringTable.GetString(7357)),
                        new ElementAttribute(StringTable.GetString(15521), "", StringTable.GetString(7900)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(7850), StringTable.GetString(7869)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(7817), StringTable.GetString(7832)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(8036), StringTable.GetString(8051)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(8000), StringTable.GetString(8010))
                    }
                }
            },
            { StringTable.GetString(8022), new ElementSpec(StringTable.GetString(8022))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(6031), StringTable.GetString(6039)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(4192), StringTable.GetString(4200)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(4210), StringTable.GetString(4218)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(4167), StringTable.GetString(4174))
                    }
                }
            },
            { StringTable.GetString(7991), new ElementSpec(StringTable.GetString(7997))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(7941), StringTable.GetString(7941)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(16063), StringTable.GetString(16227))
                    }
                }
            },
            { StringTable.GetString(7945), new ElementSpec(StringTable.GetString(7945))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15617), StringTable.GetString(15643)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15861), StringTable.GetString(15821)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15781), StringTable.GetString(15752)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(16063), StringTable.GetString(16227)),
                        new ElementAttribute(StringTable.GetString(16198), StringTable.GetString(16223), StringTable.GetString(16141)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(16270), StringTable.GetString(14404))
                    }
                }
            },
            { StringTable.GetString(7948), new ElementSpec(StringTable.GetString(7948))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(7961), StringTable.GetString(8165)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(8177), StringTable.GetString(8190)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15521), StringTable.GetString(15527), StringTable.GetString(15546)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(5726), StringTable.GetString(5668)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(5674), StringTable.GetString(5685)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(5634), StringTable.GetString(5647)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(5658), StringTable.GetString(5867)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15403), StringTable.GetString(5882)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15418), StringTable.GetString(11696)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(5829), StringTable.GetString(5834))
                    }
                }
            },
            { StringTable.GetString(6435), new ElementSpec(StringTable.GetString(6435))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(4621), StringTable.GetString(10782)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15585), StringTable.GetString(15602)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(4624), StringTable.GetString(4635)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15521), StringTable.GetString(15527), StringTable.GetString(15546)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15507), StringTable.GetString(15716))
                    }
                }
            },
            { StringTable.GetString(6786), new ElementSpec(StringTable.GetString(6786))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(4621), StringTable.GetString(10782)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15617), StringTable.GetString(15643)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15861), StringTable.GetString(15821)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15781), StringTable.GetString(15752)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15907), StringTable.GetString(15935)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(4624), StringTable.GetString(4635)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(16063), StringTable.GetString(16227)),
                        new ElementAttribute(StringTable.GetString(16198), StringTable.GetString(16223), StringTable.GetString(16141)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(16374), StringTable.GetString(16295)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(16270), StringTable.GetString(14404))
                    }
                }
            },
            { StringTable.GetString(7005), new ElementSpec(StringTable.GetString(7005))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(4621), StringTable.GetString(10782)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(4624), StringTable.GetString(4635)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15092), StringTable.GetString(15046))
                    }
                }
            },
            { StringTable.GetString(11650), new ElementSpec(StringTable.GetString(11650))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(6956), StringTable.GetString(6968)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15617), StringTable.GetString(15643)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(6916), StringTable.GetString(6924)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(11165), StringTable.GetString(5220)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(6932), StringTable.GetString(6939)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(6942), StringTable.GetString(7158)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(7104), StringTable.GetString(7120)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(7077), StringTable.GetString(7097)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15092), StringTable.GetString(15046))
                    }
                }
            },
            { StringTable.GetString(7055), new ElementSpec(StringTable.GetString(7055))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(5310), StringTable.GetString(5261)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(5002), StringTable.GetString(5012)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(14714), StringTable.GetString(14686)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(5353), StringTable.GetString(5363)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(5373), StringTable.GetString(5316)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(14830), StringTable.GetString(14798)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15521), StringTable.GetString(15527), StringTable.GetString(15546)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(14748), StringTable.GetString(14972)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(5272), StringTable.GetString(5477)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(14852), StringTable.GetString(14877)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15092), StringTable.GetString(15046)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15009), StringTable.GetString(15036)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(5400), StringTable.GetString(5605))
                    }
                }
            },
            { StringTable.GetString(7065), new ElementSpec(StringTable.GetString(7065))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(7941), StringTable.GetString(7941)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(16063), StringTable.GetString(16227))
                    }
                }
            },
            { StringTable.GetString(1121), new ElementSpec(StringTable.GetString(1121))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15403), StringTable.GetString(4266)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15418), StringTable.GetString(1135))
                    }
                }
            },
            { StringTable.GetString(1089), new ElementSpec(StringTable.GetString(1089))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15403), StringTable.GetString(1100)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15418), StringTable.GetString(1057))
                    }
                }
            },
            { StringTable.GetString(14932), new ElementSpec(StringTable.GetString(14932))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(1073), StringTable.GetString(1083)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(1029), StringTable.GetString(1034)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(1043), StringTable.GetString(1055)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(5353), StringTable.GetString(5363)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(1259), StringTable.GetString(1266)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(5373), StringTable.GetString(5316)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(5310), StringTable.GetString(5261)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(5272), StringTable.GetString(5477)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15092), StringTable.GetString(15046)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(5400), StringTable.GetString(5605))
                    }
                }
            },
            { StringTable.GetString(1277), new ElementSpec(StringTable.GetString(1277))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(5197), StringTable.GetString(5213)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(1216), StringTable.GetString(1229)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(1238), StringTable.GetString(1189)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(5161), StringTable.GetString(5174)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(5127), StringTable.GetString(5130)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(5137), StringTable.GetString(5149)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(5353), StringTable.GetString(5363)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15993), StringTable.GetString(15948)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(1200), StringTable.GetString(1210)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(11165), StringTable.GetString(5220)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(5373), StringTable.GetString(5316)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(5327), StringTable.GetString(5338)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(5310), StringTable.GetString(5261)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(5272), StringTable.GetString(5477)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(1156), StringTable.GetString(1170)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(5450), StringTable.GetString(5468)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(5427), StringTable.GetString(5381)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15092), StringTable.GetString(15046)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(5400), StringTable.GetString(5605))
                    }
                }
            },
            { StringTable.GetString(1381), new ElementSpec(StringTable.GetString(1381))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15617), StringTable.GetString(15643)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15781), StringTable.GetString(15752)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(16063), StringTable.GetString(16227)),
                        new ElementAttribute(StringTable.GetString(16198), StringTable.GetString(16223), StringTable.GetString(16141))
                    }
                }
            },
            { StringTable.GetString(1395), new ElementSpec(StringTable.GetString(1395))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(7941), StringTable.GetString(7941)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(16063), StringTable.GetString(16227))
                    }
                }
            },
            { StringTable.GetString(1403), new ElementSpec(StringTable.GetString(1403))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(5197), StringTable.GetString(5213)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(5161), StringTable.GetString(5174)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(5127), StringTable.GetString(5130)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(5137), StringTable.GetString(5149)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(5353), StringTable.GetString(5363)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15993), StringTable.GetString(15948)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(11165), StringTable.GetString(5220)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(5373), StringTable.GetString(5316)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(5327), StringTable.GetString(5338)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(5310), StringTable.GetString(5261)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(5272), StringTable.GetString(5477)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(5450), StringTable.GetString(5468)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(5427), StringTable.GetString(5381)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15092), StringTable.GetString(15046)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(5400), StringTable.GetString(5605))
                    }
                }
            },
            { StringTable.GetString(1346), new ElementSpec(StringTable.GetString(1346))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(5231), StringTable.GetString(5234)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441))
                    }
                }
            },
            { StringTable.GetString(1358), new ElementSpec(StringTable.GetString(1358))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15585), StringTable.GetString(15602)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15521), StringTable.GetString(15527), StringTable.GetString(15546)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15507), StringTable.GetString(15716)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15092), StringTable.GetString(5796))
                    }
                }
            },
            { StringTable.GetString(1313), new ElementSpec(StringTable.GetString(1313))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15585), StringTable.GetString(15602)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15521), StringTable.GetString(15527), StringTable.GetString(15546)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15507), StringTable.GetString(15716))
                    }
                }
            },
            { StringTable.GetString(1326), new ElementSpec(StringTable.GetString(1326))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15585), StringTable.GetString(15602)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15521), StringTable.GetString(15527), StringTable.GetString(15546)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(9781), StringTable.GetString(9734)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15507), StringTable.GetString(15716)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(9961), StringTable.GetString(9949))
                    }
                }
            },
            { StringTable.GetString(1290), new ElementSpec(StringTable.GetString(1290))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15585), StringTable.GetString(15602)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15521), StringTable.GetString(15527), StringTable.GetString(15546)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15507), StringTable.GetString(15716))
                    }
                }
            },
            { StringTable.GetString(1311), new ElementSpec(StringTable.GetString(1311))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15451), StringTable.GetString(15395)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15403), StringTable.GetString(15408)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15418), StringTable.GetString(15363))
                    }
                }
            },
            { StringTable.GetString(1515), new ElementSpec(StringTable.GetString(1515))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(6956), StringTable.GetString(6968)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15617), StringTable.GetString(15643)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(11165), StringTable.GetString(5220)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(6942), StringTable.GetString(7158)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(7104), StringTable.GetString(7120)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(1525), StringTable.GetString(8840)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15092), StringTable.GetString(15046))
                    }
                }
            },
            { StringTable.GetString(1477), new ElementSpec(StringTable.GetString(1477))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15521), StringTable.GetString(1482), StringTable.GetString(1488)),
                        new ElementAttribute(StringTable.GetString(15521), StringTable.GetString(1496), StringTable.GetString(1447))
                    }
                }
            },
            { StringTable.GetString(1460), new ElementSpec(StringTable.GetString(1460))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15585), StringTable.GetString(15602)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15521), StringTable.GetString(15527), StringTable.GetString(15546)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(8947), StringTable.GetString(8902)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(8923), StringTable.GetString(8881)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(11738), StringTable.GetString(11696)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15507), StringTable.GetString(15716)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15092), StringTable.GetString(8840))
                    }
                }
            },
            { StringTable.GetString(1415), new ElementSpec(StringTable.GetString(1415))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15617), StringTable.GetString(15643)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15781), StringTable.GetString(15752)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(16063), StringTable.GetString(16227)),
                        new ElementAttribute(StringTable.GetString(16198), StringTable.GetString(16223), StringTable.GetString(16141))
                    }
                }
            },
            { StringTable.GetString(1420), new ElementSpec(StringTable.GetString(1420))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(1432), StringTable.GetString(8840))
                    }
                }
            },
            { StringTable.GetString(1647), new ElementSpec(StringTable.GetString(1647))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(16198), StringTable.GetString(12070), StringTable.GetString(7746)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(1650), StringTable.GetString(1602))
                    }
                }
            },
            { StringTable.GetString(1620), new ElementSpec(StringTable.GetString(1620))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15585), StringTable.GetString(15602)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(9017), StringTable.GetString(8980)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15521), StringTable.GetString(15527), StringTable.GetString(15546)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(8947), StringTable.GetString(8902)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(8923), StringTable.GetString(8881)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15507), StringTable.GetString(15716)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15739), StringTable.GetString(15699)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(1582), StringTable.GetString(9734))
                    }
                }
            },
            { StringTable.GetString(1482), new ElementSpec(StringTable.GetString(1482))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(16063), StringTable.GetString(16227)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(4714), StringTable.GetString(4722)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(4673), StringTable.GetString(4682)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(4690), StringTable.GetString(4700))
                    }
                }
            },
            { StringTable.GetString(1594), new ElementSpec(StringTable.GetString(1594))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(6031), StringTable.GetString(6039))
                    }
                }
            },
            { StringTable.GetString(1496), new ElementSpec(StringTable.GetString(1496))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15617), StringTable.GetString(15643)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15861), StringTable.GetString(15821)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15781), StringTable.GetString(15752)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15907), StringTable.GetString(15935)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(16063), StringTable.GetString(16227)),
                        new ElementAttribute(StringTable.GetString(16198), StringTable.GetString(16223), StringTable.GetString(16141)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(16374), StringTable.GetString(16295)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(16270), StringTable.GetString(14404))
                    }
                }
            },
            { StringTable.GetString(1547), new ElementSpec(StringTable.GetString(1547))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15617), StringTable.GetString(15643)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15861), StringTable.GetString(15821)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15781), StringTable.GetString(15752)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(1556), StringTable.GetString(1566)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(16063), StringTable.GetString(16227)),
                        new ElementAttribute(StringTable.GetString(16198), StringTable.GetString(16223), StringTable.GetString(16141)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(16270), StringTable.GetString(14404))
                    }
                }
            },
            { StringTable.GetString(1768), new ElementSpec(StringTable.GetString(1768))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15585), StringTable.GetString(15602)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(11195), StringTable.GetString(11143)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15521), StringTable.GetString(15527), StringTable.GetString(15546)),
                        new ElementAttribute(StringTable.GetString(15521), StringTable.GetString(15527), StringTable.GetString(9329)),
                        new ElementAttribute(StringTable.GetString(15521), StringTable.GetString(9289), StringTable.GetString(9264)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15507), StringTable.GetString(15716))
                    }
                }
            },
            { StringTable.GetString(1729), new ElementSpec(StringTable.GetString(1729))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(16198), StringTable.GetString(1745), StringTable.GetString(1711))
                    }
                }
            },
            { StringTable.GetString(1745), new ElementSpec(StringTable.GetString(1745))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441))
                    }
                }
            },
            { StringTable.GetString(1670), new ElementSpec(StringTable.GetString(1670))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(1687), StringTable.GetString(1888)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(5627), StringTable.GetString(5576)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(5593), StringTable.GetString(5544)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(5563), StringTable.GetString(5514)),
                        new ElementAttribute(StringTable.GetString(16198), StringTable.GetString(12070), StringTable.GetString(5533)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(5739), StringTable.GetString(5756))
                    }
                }
            },
            { StringTable.GetString(1901), new ElementSpec(StringTable.GetString(1901))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(1911), StringTable.GetString(1856)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(16198), StringTable.GetString(12070), StringTable.GetString(1869))
                    }
                }
            },
            { StringTable.GetString(1872), new ElementSpec(StringTable.GetString(1872))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(16198), StringTable.GetString(12070), StringTable.GetString(4138)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(4145), StringTable.GetString(4157)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15092), StringTable.GetString(15046))
                    }
                }
            },
            { StringTable.GetString(1825), new ElementSpec(StringTable.GetString(1825))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15092), StringTable.GetString(15046)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(4334), StringTable.GetString(4345)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(4349), StringTable.GetString(4292))
                    }
                }
            },
            { StringTable.GetString(1836), new ElementSpec(StringTable.GetString(1836))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(1687), StringTable.GetString(1888)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(1852), StringTable.GetString(1794))
                    }
                }
            },
            { StringTable.GetString(1802), new ElementSpec(StringTable.GetString(1802))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(5231), StringTable.GetString(5234)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(1815), StringTable.GetString(2023)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(2039), StringTable.GetString(1995)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(2015), StringTable.GetString(1960)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(5726), StringTable.GetString(7407)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15403), StringTable.GetString(5882)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15418), StringTable.GetString(11696)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(1971), StringTable.GetString(1922))
                    }
                }
            },
            { StringTable.GetString(1935), new ElementSpec(StringTable.GetString(1935))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(1943), StringTable.GetString(1794))
                    }
                }
            },
            { StringTable.GetString(98), new ElementSpec(StringTable.GetString(98))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15403), StringTable.GetString(15408)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15418), StringTable.GetString(15363))
                    }
                }
            },
            { StringTable.GetString(104), new ElementSpec(StringTable.GetString(104))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15617), StringTable.GetString(15643)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15781), StringTable.GetString(15752)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(16063), StringTable.GetString(16227)),
                        new ElementAttribute(StringTable.GetString(16198), StringTable.GetString(16223), StringTable.GetString(16141)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(16270), StringTable.GetString(14404))
                    }
                }
            },
            { StringTable.GetString(112), new ElementSpec(StringTable.GetString(112))
                {
                    Properties = new List<ElementAttribute>()
                    {
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13219), StringTable.GetString(13236)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13195), StringTable.GetString(13200)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15585), StringTable.GetString(15602)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(13214), StringTable.GetString(15461)),
                        new ElementAttribute(StringTable.GetString(13277), StringTable.GetString(15466), StringTable.GetString(15479)),
                        new ElementAttribute(StringTable.GetString(15424), StringTable.GetString(15435), StringTable.GetString(15441)),
                        new ElementAttribute(StringTable.GetString(15521), StringTable.GetString(15527), StringTable.GetString(15546)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(75), StringTable.GetString(7746)),
                        new ElementAttribute(StringTable.GetString(15447), StringTable.GetString(15507), StringTable.GetString(15716))
                    }
                }
            }
        };
    }
}
