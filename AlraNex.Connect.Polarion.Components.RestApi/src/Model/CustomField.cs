/*
 * Describes one custom field with its type and default value; the debugger summary shows the id,
 * the name and the type's kind.
 */
using System.Diagnostics;

namespace AlraNex.Connect.Polarion.Components.RestApi.Model;

[DebuggerDisplay("Id: {Id}, Name: {Name}, Type: {Type.Kind}")]
public class CustomField
{
    public string Id { get; set; }
    public string Name { get; set; }
    public bool Required { get; set; }
    public CustomFieldType Type { get; set; }
    public string DefaultValue { get; set; }
}
