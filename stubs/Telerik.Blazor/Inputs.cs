// Stand-in for Telerik UI for Blazor rendering plain HTML: text box, text area, check box, drop-down
// list, form and validation message. Inputs bind Value/ValueChanged and tell an enclosing EditContext.
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;

namespace Telerik.Blazor.Components
{
	public abstract class TelerikInputBase<TValue> : TelerikComponentBase
	{
		[CascadingParameter] protected EditContext EditContext { get; set; }
		[Parameter] public TValue Value { get; set; }
		[Parameter] public EventCallback<TValue> ValueChanged { get; set; }
		[Parameter] public Expression<Func<TValue>> ValueExpression { get; set; }
		[Parameter] public bool Enabled { get; set; } = true;

		protected async Task SetValue(TValue value)
		{
			Value = value;
			await ValueChanged.InvokeAsync(value);
			if (EditContext != null && ValueExpression != null)
				EditContext.NotifyFieldChanged(FieldIdentifier.Create(ValueExpression));
		}
	}

	public class TelerikTextBox : TelerikInputBase<string>
	{
		[Parameter] public string Title { get; set; }
		[Parameter] public string Placeholder { get; set; }
		[Parameter] public string Name { get; set; }
		[Parameter] public string InputMode { get; set; }

		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			builder.OpenElement(0, "input");
			builder.AddAttribute(1, "type", "text");
			builder.AddAttribute(2, "id", Id);
			builder.AddAttribute(3, "class", Css("k-textbox k-input"));
			builder.AddAttribute(4, "title", Title);
			builder.AddAttribute(5, "placeholder", Placeholder);
			builder.AddAttribute(6, "name", Name);
			builder.AddAttribute(7, "inputmode", InputMode);
			builder.AddAttribute(8, "disabled", !Enabled);
			builder.AddAttribute(9, "value", Value);
			builder.AddAttribute(10, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, e => SetValue(Convert.ToString(e.Value))));
			builder.SetUpdatesAttributeName("value");
			builder.CloseElement();
		}
	}

	public class TelerikTextArea : TelerikInputBase<string>
	{
		[Parameter] public string Title { get; set; }
		[Parameter] public string Placeholder { get; set; }
		[Parameter] public string Name { get; set; }
		[Parameter] public int? Rows { get; set; }
		[Parameter] public int? Cols { get; set; }
		[Parameter] public int? MaxLength { get; set; }
		[Parameter] public bool ReadOnly { get; set; }
		[Parameter] public bool AutoSize { get; set; }

		private ElementReference _element;

		public async Task FocusAsync() => await _element.FocusAsync();

		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			builder.OpenElement(0, "textarea");
			builder.AddAttribute(1, "id", Id);
			builder.AddAttribute(2, "class", Css(AutoSize ? "k-textarea k-input k-textarea-autosize" : "k-textarea k-input"));
			builder.AddAttribute(3, "title", Title);
			builder.AddAttribute(4, "placeholder", Placeholder);
			builder.AddAttribute(5, "name", Name);
			builder.AddAttribute(6, "rows", Rows);
			builder.AddAttribute(7, "cols", Cols);
			builder.AddAttribute(8, "maxlength", MaxLength);
			builder.AddAttribute(9, "readonly", ReadOnly);
			builder.AddAttribute(10, "disabled", !Enabled);
			builder.AddAttribute(11, "value", Value);
			builder.AddAttribute(12, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, e => SetValue(Convert.ToString(e.Value))));
			builder.SetUpdatesAttributeName("value");
			builder.AddElementReferenceCapture(13, element => _element = element);
			builder.CloseElement();
		}
	}

	/// <summary>A checkbox for a bool Value; OnChange gets the new value after ValueChanged.</summary>
	public class TelerikCheckBox<TValue> : TelerikInputBase<TValue>
	{
		[Parameter] public bool Indeterminate { get; set; }
		[Parameter] public EventCallback<object> OnChange { get; set; }

		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			builder.OpenElement(0, "input");
			builder.AddAttribute(1, "type", "checkbox");
			builder.AddAttribute(2, "id", Id);
			builder.AddAttribute(3, "class", Css(Indeterminate ? "k-checkbox k-checkbox-indeterminate" : "k-checkbox"));
			builder.AddAttribute(4, "checked", (object)Value is true);
			builder.AddAttribute(5, "disabled", !Enabled);
			builder.AddAttribute(6, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, Changed));
			builder.SetUpdatesAttributeName("checked");
			builder.CloseElement();
		}

		private async Task Changed(ChangeEventArgs args)
		{
			var isChecked = args.Value is true;
			await SetValue((TValue)(object)isChecked);
			await OnChange.InvokeAsync(isChecked);
		}
	}

	/// <summary>
	/// A &lt;select&gt; of Data (option value from ValueField, text from TextField) after the ValueTemplate of the
	/// chosen item. Native options hold plain text only, so ItemTemplate is not shown.
	/// </summary>
	public class TelerikDropDownList<TItem, TValue> : TelerikInputBase<TValue>
	{
		[Parameter] public IEnumerable<TItem> Data { get; set; }
		[Parameter] public string TextField { get; set; } = "Text";
		[Parameter] public string ValueField { get; set; } = "Value";
		[Parameter] public RenderFragment<TItem> ItemTemplate { get; set; }
		[Parameter] public RenderFragment<TItem> ValueTemplate { get; set; }
		/// <summary>
		/// Nothing renders this fragment, so popup settings placed inside it have no effect,
		/// whereas the Telerik drop-down list applies them to its popup.
		/// </summary>
		[Parameter] public RenderFragment DropDownListSettings { get; set; }

		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			var items = Data?.ToList() ?? new List<TItem>();
			builder.OpenElement(0, "span");
			builder.AddAttribute(1, "id", Id);
			builder.AddAttribute(2, "class", Css("k-dropdownlist"));
			if (ValueTemplate != null)
				foreach (var chosen in items.Where(IsChosen).Take(1))
					builder.AddContent(3, ValueTemplate(chosen));
			builder.OpenElement(4, "select");
			builder.AddAttribute(5, "class", "k-input-inner");
			builder.AddAttribute(6, "disabled", !Enabled);
			builder.AddAttribute(7, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, e =>
			{
				foreach (var item in items.Where(i => Fields.Text(i, ValueField) == Convert.ToString(e.Value)).Take(1))
					return SetValue(Fields.Get(item, ValueField) is TValue value ? value : default);
				return Task.CompletedTask;
			}));
			if (!items.Any(IsChosen))
				builder.AddMarkupContent(8, "<option value=\"\" selected></option>");
			foreach (var item in items)
			{
				builder.OpenElement(9, "option");
				builder.AddAttribute(10, "value", Fields.Text(item, ValueField));
				builder.AddAttribute(11, "selected", IsChosen(item));
				builder.AddContent(12, Fields.Text(item, TextField));
				builder.CloseElement();
			}
			builder.CloseElement();
			builder.CloseElement();
		}

		private bool IsChosen(TItem item) => Equals(Fields.Get(item, ValueField), Value);
	}

	/// <summary>Popup options of a drop-down list; the native list opens at the browser's own height.</summary>
	public class DropDownListPopupSettings : ComponentBase
	{
		[Parameter] public string Height { get; set; }
	}

	/// <summary>An EditForm over Model: validators, the form items, then the buttons; a valid submit raises OnValidSubmit.</summary>
	public class TelerikForm : TelerikComponentBase
	{
		[Parameter] public object Model { get; set; }
		[Parameter] public FormValidationMessageType ValidationMessageType { get; set; }
		[Parameter] public RenderFragment FormValidation { get; set; }
		/// <summary>
		/// When FormItems is null the layout div stays empty, whereas the Telerik form then
		/// generates an editor for each property of Model.
		/// </summary>
		[Parameter] public RenderFragment FormItems { get; set; }
		[Parameter] public RenderFragment FormButtons { get; set; }
		[Parameter] public EventCallback<EditContext> OnValidSubmit { get; set; }

		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			builder.OpenComponent<EditForm>(0);
			builder.AddComponentParameter(1, "Model", Model);
			builder.AddComponentParameter(2, "OnValidSubmit", OnValidSubmit);
			builder.AddAttribute(3, "id", Id);
			builder.AddAttribute(4, "class", Css("k-form"));
			builder.AddAttribute(5, "ChildContent", (RenderFragment<EditContext>)(context => b =>
			{
				b.OpenComponent<CascadingValue<TelerikForm>>(6);
				b.AddComponentParameter(7, "Value", this);
				b.AddComponentParameter(8, "IsFixed", true);
				b.AddComponentParameter(9, "ChildContent", (RenderFragment)(content =>
				{
					content.AddContent(10, FormValidation);
					content.OpenElement(11, "div");
					content.AddAttribute(12, "class", "k-form-layout");
					content.AddContent(13, FormItems);
					content.CloseElement();
					content.OpenElement(14, "div");
					content.AddAttribute(15, "class", "k-form-buttons");
					if (FormButtons != null)
						content.AddContent(16, FormButtons);
					else
						content.AddMarkupContent(17, "<button type=\"submit\" class=\"k-button k-button-solid-primary\">Submit</button>");
					content.CloseElement();
				}));
				b.CloseComponent();
			}));
			builder.CloseComponent();
		}
	}

	/// <summary>Its Template, or a label and a text input bound by reflection to the form Model's Field (with its inline messages).</summary>
	public class FormItem : ComponentBase
	{
		[CascadingParameter] internal TelerikForm Owner { get; set; }
		[CascadingParameter] private EditContext EditContext { get; set; }
		[Parameter] public string Field { get; set; }
		[Parameter] public RenderFragment Template { get; set; }

		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			if (Template != null || Owner?.Model == null)
			{
				builder.AddContent(0, Template);
				return;
			}
			var field = new FieldIdentifier(Owner.Model, Field);
			builder.OpenElement(1, "div");
			builder.AddAttribute(2, "class", "k-form-field");
			builder.OpenElement(3, "label");
			builder.AddAttribute(4, "class", "k-label k-form-label");
			builder.AddAttribute(5, "for", Field);
			builder.AddContent(6, Field);
			builder.CloseElement();
			// Every field gets a plain text input whose text is converted to the property's type
			// on change, whereas the Telerik form item chooses a numeric, date or check box editor
			// by that type.
			builder.OpenElement(7, "input");
			builder.AddAttribute(8, "id", Field);
			builder.AddAttribute(9, "class", "k-textbox k-input");
			builder.AddAttribute(10, "value", Fields.Text(Owner.Model, Field));
			builder.AddAttribute(11, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, e =>
			{
				var property = Owner.Model.GetType().GetProperty(Field);
				var type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
				property.SetValue(Owner.Model, e.Value == null || Equals(e.Value, "") && type != typeof(string) ? null : Convert.ChangeType(e.Value, type));
				EditContext?.NotifyFieldChanged(field);
			}));
			builder.CloseElement();
			if (Owner.ValidationMessageType == FormValidationMessageType.Inline && EditContext != null)
				foreach (var message in EditContext.GetValidationMessages(field))
				{
					builder.OpenElement(12, "div");
					builder.AddAttribute(13, "class", "k-form-error");
					builder.AddContent(14, message);
					builder.CloseElement();
				}
			builder.CloseElement();
		}
	}

	/// <summary>The enclosing EditContext's messages for the For field, through Template when given.</summary>
	public class TelerikValidationMessage<TValue> : ComponentBase, IDisposable
	{
		[CascadingParameter] private EditContext EditContext { get; set; }
		[Parameter] public Expression<Func<TValue>> For { get; set; }
		[Parameter] public RenderFragment<IEnumerable<string>> Template { get; set; }

		private EditContext _subscribed;

		protected override void OnParametersSet()
		{
			if (_subscribed == EditContext)
				return;
			Dispose();
			_subscribed = EditContext;
			if (_subscribed != null)
				_subscribed.OnValidationStateChanged += ValidationStateChanged;
		}

		private void ValidationStateChanged(object sender, ValidationStateChangedEventArgs args) => InvokeAsync(StateHasChanged);

		public void Dispose()
		{
			if (_subscribed != null)
				_subscribed.OnValidationStateChanged -= ValidationStateChanged;
		}

		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			if (EditContext == null || For == null)
				return;
			var messages = EditContext.GetValidationMessages(FieldIdentifier.Create(For)).ToList();
			if (Template != null)
			{
				if (messages.Count > 0)
					builder.AddContent(0, Template(messages));
				return;
			}
			foreach (var message in messages)
			{
				builder.OpenElement(1, "div");
				builder.AddAttribute(2, "class", "k-form-error k-invalid-msg");
				builder.AddContent(3, message);
				builder.CloseElement();
			}
		}
	}
}
