/*
 * Collects a template's output in one string builder, appending literals, values and attribute
 * parts in call order, and Result returns the text. An attribute needs BeginWriteAttribute, then
 * any WriteAttributeValue calls, then EndWriteAttribute, which appends the suffix that Begin
 * stored. Write and attribute values are appended without encoding. Safe returns HTML-encoded
 * text, and both Safe and Raw return null for null.
 */
using System.Text;
using System.Threading.Tasks;
using MelteBex.Components.Uml2Svg.Extensions;

namespace MelteBex.Components.Uml2Svg.Internal;

public class CustomTemplateBase<T> {
    private readonly string _nullLiteral;
    private string _pendingAttributeSuffixValue;
    /// <summary>
    /// Output is never cleared, so executing one instance twice appends a second copy.
    /// </summary>
    private readonly StringBuilder _result = new StringBuilder();
    public T Model { get; set; }

    public virtual void WriteLiteral(string literal = null) => this._result.Append(literal);

    public virtual void Write(object obj = null) => this._result.Append(obj);

    public virtual void BeginWriteAttribute(string name, string prefix, int prefixOffset, string suffix,
        int suffixOffset, int attributeValuesCount) {
        this._pendingAttributeSuffixValue = suffix;
        this._result.Append(prefix);
        this._result.Append(this._nullLiteral);
    }

    public virtual void WriteAttributeValue(string prefix, int prefixOffset, object value, int valueOffset,
        int valueLength, bool isLiteral) {
        this._result.Append(prefix);
        this._result.Append(value);
    }

    public virtual void EndWriteAttribute() {
        this._result.Append(this._pendingAttributeSuffixValue);
        this._pendingAttributeSuffixValue = null;
    }

    public virtual Task ExecuteAsync() => Task.CompletedTask;

    public virtual string Result() => this._result.ToString();

    public string Raw(object value) => value?.ToString();

    public string Safe(object value) {
        if (value == null)
            return null;
        var html = value.ToString();
        return html.HtmlEncode();
    }
}
