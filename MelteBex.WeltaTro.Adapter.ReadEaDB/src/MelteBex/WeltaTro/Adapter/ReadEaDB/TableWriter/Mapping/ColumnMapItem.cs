using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;

namespace MelteBex.WeltaTro.Adapter.ReadEaDB.TableWriter.Mapping;

/// <summary>
/// Maps a field to a db column
/// </summary>
public class ColumnMapItem
{
    /// <summary>
    /// ColumnName is not set here, so it stays null until assigned; ToString and the ColumnMapList
    /// lookups read it.
    /// </summary>
    public ColumnMapItem()
    {
        // Table lookups in ColumnMapList call Equals on these names, so they start empty rather
        // than null.
        ReferenceName = string.Empty;
        TableName = string.Empty;
    }
    /// <summary>
    /// this is information how to get the single values. 
    /// this might be a function call (e.g "[plugin.get_object_id('##object_action_id_$guid##', '{0}')]"
    /// or any other value information (e.g int, string,...)
    /// or the name of the guid column
    /// </summary>
    public string ColumnName { get; set; }

    /// <summary>
    /// the name of the output guid
    /// </summary>
    public string ReferenceName { get; set; }

    /// <summary>
    /// the type of the value that goes into the target. 
    /// </summary>
    public EaDbDataType ColumnType { get; set; }

    /// <summary>
    /// if this flag is true and the type of the target column is a guid and the value of the guid is not set, then the writer will write DbNull
    /// </summary>
    public bool UseDbNullIfEmpty { get; set; }

    /// <summary>
    /// contains a fallback value, used in cases where the value is wrong or not valid
    /// this can be either a column name, 
    /// a constant value "defaultValue" 
    /// or a function call [piugin.returnXXX('$ObjectId')]
    /// </summary>
    public string DefaultValue
    {
        get => m_DefaultValue;
        // Any assignment, even null or empty, marks the item as having a default, so
        // HasDefaultValue says whether it was set, not whether it holds text.
        set
        {
            m_DefaultValue = value;
            HasDefaultValue = true;
        }
    }

    /// <summary>
    /// Settable on its own, so it can be cleared again after DefaultValue was assigned.
    /// </summary>
    public bool HasDefaultValue { get; set; }

    /// <summary>
    /// contains a value that will be stored on the property.
    /// this can be either a column name, 
    /// or a constant value 
    /// or a function call [plugin.return1($ObjectId)]
    /// 
    /// This Property might change over time.
    /// If you want to get the current value call TableWriterHelper.ProvideTargetValue().
    /// </summary>
    public string Value
    {
        get => m_Value;
        set => m_Value = value;
    }

    public string TableName { get; set; }

    /// <summary>
    /// For example, table t_object, column Name and value Foo give "t_object.Name=Foo".
    /// </summary>
    public override string ToString()
    {
        return $"{TableName}.{ColumnName}={Value}";
    }

    private string m_DefaultValue;

    private string m_Value;

}
