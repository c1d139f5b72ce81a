/*
 * Maps four database kinds to integer codes held in writable static fields.
 */
namespace MelteBex.WeltaTro.Adapter.ReadEaDB
{
    public static class DatabaseType
    {
        public static int MsSql = 1;
        public static int Oracle = 3;
        public static int MySql = 0;
        public static int MariaDB = 10;
    }
}
