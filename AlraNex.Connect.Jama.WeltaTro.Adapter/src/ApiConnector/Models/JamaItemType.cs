/*
 * Builds an item type model from a Jama API item type, turning each of its fields into a
 * JamaItemField added through AddField. Core system fields, looked up by field name, override the
 * type's read-only setting. A warning is logged when a type marks a read-only core field as
 * writable. Field data types are matched by name against FieldDataTypes first. Three Jama types
 * have explicit mappings, and every other type keeps its Jama name in FieldTypeName.
 */
using System.Collections.Generic;
using AlraNex.Connect.Common.ApiConnector.Contracts;
using AlraNex.Connect.Common.ApiConnector.Models;
using AlraNex.Connect.Jama.Components.OpenApi.Model;
using NLog;

namespace AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector.Models
{
    public class JamaItemType : ItemType<int>
    {
        private readonly Logger logger = LogManager.GetCurrentClassLogger();

        public JamaItemType(int projectId) : base(projectId)
        {
        }

        /// <summary>
        /// coreSystemFields is keyed by field name. A field with no core counterpart gets a null
        /// coreField and keeps its own settings.
        /// </summary>
        public JamaItemType(int projectId, ItemType apiItemType, IDictionary<string, ItemTypeField> coreSystemFields) : base(projectId)
        {
            logger = LogManager.GetCurrentClassLogger();

            Id = apiItemType.Id;
            Key = apiItemType.TypeKey;
            // Name is set to the type key, not to Display.
            Name = Key;
            Description = apiItemType.Description;
            Display = apiItemType.Display;
            IsSystem = apiItemType.VarSystem;

            // Undefined is stored as null, so callers see "no category" rather than a category
            // value.
            Category = apiItemType.Category == ItemType.CategoryEnum.Undefined ? null : apiItemType.Category;

            foreach (var field in apiItemType.Fields)
            {
                coreSystemFields.TryGetValue(field.Name, out var coreField);

                // This only logs. The core read-only setting is still applied in the initializer
                // below.
                if (coreField is not null && coreField.VarReadOnly && !field.VarReadOnly)
                {
                    logger.Warn(
                        $"ItemType '{apiItemType.TypeKey}' tries to overwrite CORE field readonly settings '{field.Name}' (CORE.Readonly: {coreField.VarReadOnly}, {apiItemType.TypeKey}.Readonly: {field.VarReadOnly})");
                }

                // ReadOnly takes the core field's value whenever one exists: a core field that is
                // read-only makes this field read-only even if the type says false. A field with
                // no pick list gets LookupTypeId 0.
                var newField = new JamaItemField
                {
                    Id = field.Id,
                    Required = field.Required,
                    Label = field.Label,
                    ReadOnly = coreField?.VarReadOnly ?? field.VarReadOnly,
                    Synchronize = field.Synchronize,
                    ReadOnlyAllowApiOverwrite = field.ReadOnlyAllowApiOverwrite,
                    LookupTypeId = field.PickList ?? 0
                };

                // SetName keeps the full server name in ServerName, but cuts Name at the first
                // '$', so "status$x" becomes Name "status".
                newField.SetName(field.Name);

                // A Jama field type whose name equals a FieldDataTypes member, ignoring case, is
                // used directly. The switch handles only types without such a match.
                if (Enum.TryParse(field.FieldType.ToString(), true, out FieldDataTypes dataTypes))
                {
                    newField.FieldType = dataTypes;
                }
                else
                {
                    switch (field.FieldType)
                    {
                        // These three Jama names differ from their FieldDataTypes counterparts, so
                        // they are mapped explicitly.
                        case ItemTypeField.FieldTypeEnum.TEXT:
                            newField.FieldType = FieldDataTypes.String;
                            break;

                        case ItemTypeField.FieldTypeEnum.RICHTEXT:
                            newField.FieldType = FieldDataTypes.RichText;
                            break;
                        case ItemTypeField.FieldTypeEnum.MULTI_LOOKUP:
                            newField.FieldType = FieldDataTypes.LookupList;
                            break;
                        case ItemTypeField.FieldTypeEnum.NAMES:
                        case ItemTypeField.FieldTypeEnum.INDEX:
                        case ItemTypeField.FieldTypeEnum.NUMBER:
                        case ItemTypeField.FieldTypeEnum.HISTORY:
                        case ItemTypeField.FieldTypeEnum.RULE:
                        case ItemTypeField.FieldTypeEnum.SELECT:
                        case ItemTypeField.FieldTypeEnum.CROSSLINKCOUNT:
                        case ItemTypeField.FieldTypeEnum.LOOPCOUNT:
                        case ItemTypeField.FieldTypeEnum.SYNCCOUNT:
                        case ItemTypeField.FieldTypeEnum.DOWNSTREAMREVIEWCOUNT:
                        case ItemTypeField.FieldTypeEnum.TESTRUNCOUNT:
                        case ItemTypeField.FieldTypeEnum.USER:
                        case ItemTypeField.FieldTypeEnum.PICKLIST:
                        case ItemTypeField.FieldTypeEnum.URL:
                        case ItemTypeField.FieldTypeEnum.BASELINE:
                        case ItemTypeField.FieldTypeEnum.INTERCOMPATTESTING:
                        case ItemTypeField.FieldTypeEnum.VARIANT:
                        case ItemTypeField.FieldTypeEnum.DOWNSTREAMCOUNT:
                        case ItemTypeField.FieldTypeEnum.ATTACHMENT:
                        case ItemTypeField.FieldTypeEnum.TESTCOVERAGE:
                        case ItemTypeField.FieldTypeEnum.NAMESSYNCSTATUS:
                        case ItemTypeField.FieldTypeEnum.FILTER:
                        // Any other type, listed or not, gets no FieldType assignment here. Its
                        // Jama name is stored in FieldTypeName instead.
                        default:
                            newField.FieldTypeName = field.FieldType.ToString();
                            break;
                    }
                }

                AddField(newField);
            }
        }

        public override string ApiType => "itemtypes";
        public ItemType.CategoryEnum? Category { get; set; }
    }
}
