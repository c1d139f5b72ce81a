/*
 * Splits a column reference into a name and a property. When the input contains resource string
 * 1401, it is split on '.' so the first part becomes Name and the second becomes Property.
 * Otherwise, Name is the whole input and Property stays null.
 */
namespace MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory
{
    public class ColumnNameResolver
    {
        public ColumnNameResolver(string name)
        {
            if (name.Contains(ResourceStrings.GetString(1401)))
            {
                string[] parts = name.Split('.');
                Name = parts[0];
                Property = parts[1];
                return;
            }
            Name = name;
        }

        public string Name { get; private set; }
        public string Property { get; private set; }
    }
}
