/*
 * Collects generated template output in one StringBuilder. The generated ExecuteAsync override
 * calls WriteLiteral, Write and the attribute trio, which append in call order.
 * BeginWriteAttribute stores the suffix that EndWriteAttribute later appends. Result returns
 * everything written; Raw passes text through, and Safe HTML-encodes it.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Threading.Tasks;
using MelteBex.Components.Uml2Svg.Extensions;

namespace MelteBex.Components.Uml2Svg.Internal;

[SuppressMessage("ReSharper", "UnusedMemberInSuper.Global")]
public class CustomTemplateBase<T>
{
    /// <summary>
    /// Nothing clears this, so running the same instance twice appends to the earlier output.
    /// </summary>
    private readonly StringBuilder _buffer = new();
    private readonly string _attributeName;
    /// <summary>
    /// Holds only one suffix between Begin and End, so nested attributes would overwrite it.
    /// </summary>
    private string _suffix;

    public T Model { get; set; }

    public virtual void WriteLiteral(string literal = null)
    {
        _buffer.Append(literal);
    }

    /// <summary>
    /// Appends obj's text without encoding; a null value adds nothing.
    /// </summary>
    public virtual void Write(object obj = null)
    {
        _buffer.Append(obj);
    }

    public virtual void BeginWriteAttribute(
        string name,
        string prefix,
        int prefixOffset,
        string suffix,
        int suffixOffset,
        int attributeValuesCount)
    {
        _suffix = suffix;
        _buffer.Append(prefix);
        _buffer.Append(_attributeName);
    }

    public virtual void WriteAttributeValue(
        string prefix,
        int prefixOffset,
        object value,
        int valueOffset,
        int valueLength,
        bool isLiteral)
    {
        _buffer.Append(prefix);
        _buffer.Append(value);
    }

    public virtual void EndWriteAttribute()
    {
        _buffer.Append(_suffix);
        _suffix = null;
    }

    /// <summary>
    /// The base writes nothing; generated templates override this to make the Write calls.
    /// </summary>
    public virtual Task ExecuteAsync()
    {
        return Task.CompletedTask;
    }

    public virtual string Result()
    {
        return _buffer.ToString();
    }

    public string Raw(object value)
    {
        return value?.ToString();
    }

    /// <summary>
    /// Null stays null; other values go through ToString and then HtmlEncode.
    /// </summary>
    public string Safe(object value)
    {
        if (value is null) return null;
        var str = value.ToString();
        return str.HtmlEncode();
    }
}
