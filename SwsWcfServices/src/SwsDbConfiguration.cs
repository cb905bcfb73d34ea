using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Data.SQLite;
using System.Data.SQLite.EF6;

namespace SwsWcfServices
{
    /// <summary>
    /// Entity Framework settings of SwsDatabaseContext's database (SQLite). The SQLite connection
    /// does not name its provider factory on .NET Framework, so it is resolved from the connection.
    /// </summary>
    public class SwsDbConfiguration : DbConfiguration
    {
        public SwsDbConfiguration()
        {
            SetProviderFactoryResolver(new SQLiteProviderFactoryResolver());
        }

        private class SQLiteProviderFactoryResolver : IDbProviderFactoryResolver
        {
            public DbProviderFactory ResolveProviderFactory(DbConnection connection)
            {
                return connection is SQLiteConnection ? SQLiteProviderFactory.Instance : DbProviderFactories.GetFactory(connection);
            }
        }
    }
}
