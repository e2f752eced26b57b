/*
 * Database backends with implicit values following declaration order, from 0 for
 * MicrosoftSqlServer to 6 for SqlLite.
 */
namespace Evvelia.Common.Types
{
    public enum DatabaseType
    {
        MicrosoftSqlServer,
        SharpSqlServer,
        MicrosoftSqlExpress,
        MicrosoftSqlCompact,
        OleDb,
        ODBC,
        SqlLite
    }
}
