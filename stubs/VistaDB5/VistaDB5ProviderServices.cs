// Stand-in for the VistaDB 5 engine and its Entity Framework 6 provider (invariant name
// System.Data.VistaDB5). The provider manifest and the SQL come from System.Data.SQLite.EF6, used only
// for that managed work; every command runs on Microsoft.Data.Sqlite, whose native SQLite loads on
// x86 and Arm.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.SQLite.EF6;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.Data.Sqlite;

namespace VistaDB5
{
    public sealed class VistaDB5ProviderServices : DbProviderServices
    {
        public static readonly VistaDB5ProviderServices Instance = new VistaDB5ProviderServices();

        private static readonly DbProviderServices mSQLite = (DbProviderServices)SQLiteProviderFactory.Instance.GetService(typeof(DbProviderServices));

        private VistaDB5ProviderServices()
        {
        }

        /// <summary>
        /// SQLite's manifest with dates as ISO 8601 text, as Microsoft.Data.Sqlite writes them.
        /// </summary>
        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            return "ISO8601";
        }

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            return mSQLite.GetProviderManifest(manifestToken);
        }

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            return new VistaDB5CommandDefinition(mSQLite.CreateCommandDefinition(providerManifest, commandTree));
        }

        /// <summary>
        /// The database exists when its file exists.
        /// </summary>
        protected override bool DbDatabaseExists(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
        {
            return File.Exists(connection.DataSource);
        }

        /// <summary>
        /// Makes the file, and its folder, with a table for each entity set.
        /// </summary>
        protected override void DbCreateDatabase(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(connection.DataSource)));
            using (SqliteConnection cn = new SqliteConnection(connection.ConnectionString))
            using (SqliteCommand command = cn.CreateCommand())
            {
                cn.Open();
                command.CommandText = DbCreateDatabaseScript(null, storeItemCollection);
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// A CREATE TABLE for each entity set; a single identity key becomes the table's
        /// autoincrement rowid.
        /// </summary>
        protected override string DbCreateDatabaseScript(string providerManifestToken, StoreItemCollection storeItemCollection)
        {
            StringBuilder script = new StringBuilder();
            foreach (EntitySet set in storeItemCollection.GetItems<EntityContainer>().SelectMany(c => c.BaseEntitySets.OfType<EntitySet>()))
            {
                ReadOnlyMetadataCollection<EdmMember> keys = set.ElementType.KeyMembers;
                bool rowid = keys.Count == 1 && ((EdmProperty)keys[0]).StoreGeneratedPattern == StoreGeneratedPattern.Identity;
                List<string> columns = set.ElementType.Properties.Select(p => "[" + p.Name + "] " +
                    (rowid && p == keys[0] ? "INTEGER PRIMARY KEY AUTOINCREMENT" : p.TypeUsage.EdmType.Name + (p.Nullable ? "" : " NOT NULL"))).ToList();
                if (!rowid)
                {
                    columns.Add("PRIMARY KEY (" + string.Join(", ", keys.Select(k => "[" + k.Name + "]")) + ")");
                }
                script.AppendLine("CREATE TABLE [" + (set.Table ?? set.Name) + "] (" + string.Join(", ", columns) + ");");
            }
            return script.ToString();
        }

        /// <summary>
        /// Each command is System.Data.SQLite's, run as a Microsoft.Data.Sqlite command with the same
        /// text and parameters.
        /// </summary>
        private sealed class VistaDB5CommandDefinition : DbCommandDefinition
        {
            private readonly DbCommandDefinition mSQLiteDefinition;

            public VistaDB5CommandDefinition(DbCommandDefinition pSQLiteDefinition)
            {
                mSQLiteDefinition = pSQLiteDefinition;
            }

            public override DbCommand CreateCommand()
            {
                DbCommand prototype = mSQLiteDefinition.CreateCommand();
                // last_rows_affected() is defined only by System.Data.SQLite's own native library;
                // SQLite's changes() gives the same.
                SqliteCommand command = new SqliteCommand(prototype.CommandText.Replace("last_rows_affected()", "changes()"));
                foreach (DbParameter parameter in prototype.Parameters)
                {
                    command.Parameters.Add(new SqliteParameter(parameter.ParameterName, parameter.Value ?? DBNull.Value));
                }
                return command;
            }
        }
    }
}
