using System;
using System.IO;
using Evvelia.Backend.DataAccess.Import;
using Evvelia.Backend.DataAdapter;
using Evvelia.Common.Configuration;
using Evvelia.Common.Types;
using Xunit;

namespace Evvelia.Tests
{
    /// <summary>
    /// A database file built in a temp folder from the sample modules (EvveliaCustomAction/Modules,
    /// copied beside the tests) through the project's own import code, in the installer's order:
    /// CreateDatabase and CreateTables, XmlFileData.LoadBook and InsertBibles for Book.xml,
    /// ImportStreamToTable for each table module, then keys and indexes. AppSettings is then
    /// pointed at it (MicrosoftSqlCompact, i.e. the SQL CE stand-in over SQLite), so every
    /// DataAccess call reads the sample data.
    /// Use: mark a test class [Collection(DatabaseCollection.Name)] and take a DatabaseFixture in
    /// its constructor; the classes of that collection share one database and run one at a time.
    /// Tests that write should remove what they add.
    /// </summary>
    public sealed class DatabaseFixture : IDisposable
    {
        /// <summary>
        /// The modules that the installer imports as table data, with their tables.
        /// </summary>
        private static readonly string[,] TableModules =
        {
            { "Lexicon(English)", "Lexicon" }, { "Lexicon(Latin)", "Lexicon" }, { "Lexicon(Greek)", "Lexicon" },
            { "BookMark", "BookMark" }, { "CrossReference", "CrossReference" }, { "NoteBook", "NoteBook" },
            { "Project", "Project" }, { "BookLink", "BookLink" }, { "Atlas", "Atlas" },
            { "VerseAtlasMapping", "VerseAtlasMapping" }, { "CalendarDay", "CalendarDay" }
        };

        public DatabaseFixture()
        {
            this.Folder = Path.Combine(Path.GetTempPath(), "evvelia-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(this.Folder, "Database"));
            string modules = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Modules");
            this.ConnectionString = string.Format("Data Source ='{0}';Temp File Directory='';Case Sensitive=True;Max Database Size=4091", Path.Combine(this.Folder, "Database", "bookview.cbs"));

            using (DataAdapter adapter = new DataAdapter(DatabaseType.SqlLite, this.ConnectionString, ConnectionLifetimeState.Stateful))
            {
                adapter.CreateDatabase();
                adapter.CreateTables();
            }

            XmlFileData bible = new XmlFileData(DatabaseType.SqlLite, this.ConnectionString);
            using (MemoryStream stream = new MemoryStream(File.ReadAllBytes(Path.Combine(modules, "Book.xml"))))
            {
                bible.LoadBook(stream, Path.Combine(modules, "Book.xsd"));
            }
            bible.InsertBibles();

            for (int i = 0; i < TableModules.GetLength(0); i++)
            {
                using (MemoryStream stream = new MemoryStream(File.ReadAllBytes(Path.Combine(modules, TableModules[i, 0] + ".xml"))))
                {
                    new XmlFileData(DatabaseType.SqlLite, this.ConnectionString).ImportStreamToTable(stream, TableModules[i, 1]);
                }
            }

            using (DataAdapter adapter = new DataAdapter(DatabaseType.SqlLite, this.ConnectionString, ConnectionLifetimeState.Stateful))
            {
                adapter.CreatePrimaryKeys();
                adapter.CreateForeignKeys();
                adapter.CreateIndexes();
            }

            AppSettings.Instance.DatabaseType = DatabaseType.MicrosoftSqlCompact;
            AppSettings.Instance.ConnectionString = this.ConnectionString;
        }

        /// <summary>
        /// The temp folder; the database is Database\bookview.cbs inside it.
        /// </summary>
        public string Folder { get; private set; }

        /// <summary>
        /// The SQL CE style connection string of the database.
        /// </summary>
        public string ConnectionString { get; private set; }

        public void Dispose()
        {
            try
            {
                Directory.Delete(this.Folder, true);
            }
            catch (IOException)
            {
            }
        }
    }

    /// <summary>
    /// The test classes that share the sample database.
    /// </summary>
    [CollectionDefinition(DatabaseCollection.Name)]
    public class DatabaseCollection : ICollectionFixture<DatabaseFixture>
    {
        public const string Name = "Database";
    }
}
