using AlraNex.Blazor.Services;
#if OTHER_VERSION // namespace exists nowhere
using AlraNex.Blazor.Utils;
#endif
using AlraNex.Blazor;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.Backend.DataContracts.Models.ViewModels;

namespace AlraNex.Blazor.Models.PropertyViewer
{
/// <summary>
/// One row of the property viewer, holding a primary and a secondary cell per branch (source,
/// target, base) plus merge state; the base branch carries the merge result.
/// </summary>
public class PropertyViewerRow {
    private bool _hasHtmlPreview;
    protected string? _customPrimaryValue;

    protected string? _customSecondaryValue;
    public PropertyIdentifier Id { get; set; }

    public string Name { get; set; }

    public string CanonicalId { get; set; }

    public bool HasSecondaryMergeValueShown { get; set; }

    public bool IsMergeHandShown { get; set; }

    public TinyKeyValueList<bool> IsMergeButtonVisible { get; set; } = new(3); 
    public bool DisplayAsSourceCode { get; set; }

    public bool IsSet { get; set; }
    public bool IsChanged { get; set; }
    public bool IsConflicted { get; set; }
    public string CustomValue { get; set; } = ""; 
    public TinyKeyValueList<DiffState> DiffStates { get; set; } = new(3);

    public TinyKeyValueList<string> Tooltips { get; set; } = new(3);

    public bool IsMergeValueEditable { get; set; }
    public bool IsEditingMergeValue { get; set; }
    public readonly TinyKeyValueList<PropertyViewerCell> PrimaryValues = new(3);
    public readonly TinyKeyValueList<PropertyViewerCell> SecondaryValues = new(3);

    public ParentElementInfo? ParentElementInfo { get; internal set; }

    public string? UserOverride { get; internal set; }

    public bool CustomValueBool { get; internal set; }

    public float CustomValueFloat { get; internal set; }

    public int CustomValueInt { get; internal set; }

    public string? MergeState { get; internal set; }

    public MetaInfo? UserControlInfo { get; internal set; }

    /// <summary>
    /// Every branch key is filled here so the indexers in the other methods can read any branch
    /// without a missing-key case; each branch starts as not existing.
    /// </summary>
    public PropertyViewerRow() {
        IsMergeButtonVisible[Branch.A] = false;
        IsMergeButtonVisible[Branch.B] = false;
        IsMergeButtonVisible[Branch.Base] = false;
        PrimaryValues[Branch.A] = new PropertyViewerCell();
        PrimaryValues[Branch.B] = new PropertyViewerCell();
        PrimaryValues[Branch.Base] = new PropertyViewerCell();
        SecondaryValues[Branch.A] = new PropertyViewerCell();
        SecondaryValues[Branch.B] = new PropertyViewerCell();
        SecondaryValues[Branch.Base] = new PropertyViewerCell();
        Tooltips[Branch.A] = PropertiesService.GetDiffStateToolTip(DiffState.Nonexistent);
        Tooltips[Branch.B] = PropertiesService.GetDiffStateToolTip(DiffState.Nonexistent);
        Tooltips[Branch.Base] = PropertiesService.GetDiffStateToolTip(DiffState.Nonexistent);
        DiffStates[Branch.A] = DiffState.Nonexistent;
        DiffStates[Branch.B] = DiffState.Nonexistent;
        DiffStates[Branch.Base] = DiffState.Nonexistent;
    }

    public virtual bool HasNotes() {
        return false;
    }

    public bool HasHtmlPreview() {
        return _hasHtmlPreview;
    }

    public bool HasAnyVisibleMergeButton() {
        // Base has no merge button of its own, so only source and target count.
        return IsMergeButtonVisible[Branch.A] || IsMergeButtonVisible[Branch.B];
    }

    public string GetCustomValue() {
        // Falls back to the base raw value until a custom value has been set.
        return _customPrimaryValue ?? PrimaryValues[Branch.Base].RawValue;
    }

    /// <summary>
    /// Keeps the typed copies in step with the text; a value that fails to parse leaves the
    /// previous typed value unchanged, while CustomValue still takes the new text. UserControlInfo
    /// must be set before this is called.
    /// </summary>
    public void SetCustomMergeValue(string value) {
        CustomValue = value;

        switch (UserControlInfo!.Type) {
            case UserControlType.Flag:
                if (bool.TryParse(value, out var valueBool)) {
                    CustomValueBool = valueBool;
                }

                break;
            case UserControlType.Integer:
                if (int.TryParse(value, out var valueInt)) {
                    CustomValueInt = valueInt;
                }

                break;
            case UserControlType.Decimal:
                if (float.TryParse(value, out var valueFloat)) {
                    CustomValueFloat = valueFloat;
                }

                break;
        }

        // With an HTML preview the edited value always goes to the primary slot, even when the
        // secondary value is shown.
        if (HasHtmlPreview()) {
            _customPrimaryValue = value;
            return;
        }

        if (HasSecondaryMergeValueShown) {
            _customSecondaryValue = value;
            return;
        }
        _customPrimaryValue = value;
    }

    public virtual string GetEditableMergeValue() {
        // With an HTML preview the base raw value is returned and any custom value is ignored.
        if (HasHtmlPreview()) {
            return PrimaryValues[Branch.Base].RawValue;
        }

        var customValue = HasSecondaryMergeValueShown
            ? _customSecondaryValue
            : _customPrimaryValue;
        return customValue ?? PrimaryValues[Branch.Base].RawValue;
    }

    /// <summary>
    /// Compares the value for the given control type with the stored custom value; a flag compares
    /// as "true"/"false" in lower case. When no custom value is stored yet, any value counts as
    /// dirty.
    /// </summary>
    public bool IsCustomMergeValueDirty(UserControlType type) {
        var value = CustomValue;
        switch (type) {
            case UserControlType.Flag:
                value = CustomValueBool.ToString().ToLower();
                break;
            case UserControlType.Integer:
                value = CustomValueInt.ToString();
                break;
            case UserControlType.Decimal:
                value = CustomValueFloat.ToString();
                break;
        }

        var pristineValue = HasSecondaryMergeValueShown
            ? _customSecondaryValue
            : _customPrimaryValue;

        return value != pristineValue;
    }
    public void SetValue(Branch branch, string rawValue, string displayValue) {
        PrimaryValues[branch] = new PropertyViewerCell { RawValue = rawValue, DisplayValue = displayValue };
    }

    /// <summary>
    /// The raw value passed in is not stored; the display value serves as both raw and display text
    /// of the secondary cell.
    /// </summary>
    public void SetHtmlPreviewValue(Branch branch, string? rawValue, string displayValue) {
        _hasHtmlPreview = true;
        SecondaryValues[branch] = new PropertyViewerCell { RawValue = displayValue, DisplayValue = displayValue };
    }

    public virtual string GetPrimaryTitle() {
        return "";
    }

    public virtual string GetSecondaryTitle()
    {
        return "";
    }

    public virtual bool HasSecondaryValue(Branch branch) {
        // The base class treats a secondary value as present only when its cell has a raw value.
        return SecondaryValues[branch] != null && SecondaryValues[branch].RawValue != null;
    }

    public string[] GetLines(Branch branch, bool isSecondaryValueShown) {
        var cell = (isSecondaryValueShown) 
            ? SecondaryValues[branch] 
            : PrimaryValues[branch];
        // Splits only on the platform newline, so text using the other line ending stays one line.
        return cell == null ? Array.Empty<string>() : cell.DisplayValue.Split([Environment.NewLine], StringSplitOptions.None);
    }

}
}
