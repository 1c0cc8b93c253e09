// Stands in for SQL Server: an EF6 provider that lets EF's own SQL Server provider write the SQL and runs it,
// rewritten for SQLite, on a SQLite file through Mono.Data.Sqlite.
using System;
using System.Data.Common;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.SqlServer;
using System.IO;
using System.Linq;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
    /// <summary>
    /// EF6 provider services for the invariant name "Mono.Data.Sqlite" with SQL Server's "2008" manifest.
    /// </summary>
    public sealed class SqlServerStandInServices : DbProviderServices
    {
        public const string InvariantName = "Mono.Data.Sqlite";

        public static readonly SqlServerStandInServices Instance = new SqlServerStandInServices();

        // Made on first use: SqlProviderServices reads the EF configuration.
        private static readonly Lazy<DbProviderManifest> Manifest =
            new Lazy<DbProviderManifest>(() => SqlProviderServices.Instance.GetProviderManifest("2008"));

        static SqlServerStandInServices()
        {
            StandInFunction.Register();
        }

        private SqlServerStandInServices()
        {
        }

        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            return "2008";
        }

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            return Manifest.Value;
        }

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            var sqlCommand = SqlProviderServices.Instance.CreateCommandDefinition(Manifest.Value, commandTree).CreateCommand();
            return new StandInCommandDefinition(SqlRewriter.Rewrite(sqlCommand.CommandText), sqlCommand, ResultTypes(commandTree));
        }

        protected override void SetDbParameterValue(DbParameter parameter, TypeUsage parameterType, object value)
        {
            StandInValues.SetParameter(parameter, value);
        }

        protected override bool DbDatabaseExists(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
        {
            var file = new SqliteConnectionStringBuilder(connection.ConnectionString).DataSource;
            return file == ":memory:" || File.Exists(file);
        }

        /// <summary>CLR types of the result columns, in order, or null when the command returns no rows.</summary>
        private static Type[] ResultTypes(DbCommandTree tree)
        {
            EdmType row = null;
            if (tree is DbQueryCommandTree query && query.Query.ResultType.EdmType is CollectionType collection)
            {
                row = collection.TypeUsage.EdmType;
            }
            else if (tree is DbInsertCommandTree insert && insert.Returning != null)
            {
                row = insert.Returning.ResultType.EdmType;
            }
            else if (tree is DbUpdateCommandTree update && update.Returning != null)
            {
                row = update.Returning.ResultType.EdmType;
            }
            return (row as RowType)?.Properties.Select(p => (p.TypeUsage.EdmType as PrimitiveType)?.ClrEquivalentType).ToArray();
        }
    }
}
