/*
 * Runs as a Windows Installer custom action. On install it grants the built-in Users group access
 * to the install folder and a registry key, builds a database from the module files, and then
 * deletes those files. On uninstall it deletes the files and folders the install leaves behind.
 * Install runs InstallThread on a separate thread and waits for it. The result comes back only
 * through the installFailed field, which InstallThread, InstallModuleFiles and InstallDataFile set
 * when they catch an error. Each import helper decodes one module file into memory and opens its
 * own data object on the shared connection string, and every error is written to Trace rather than
 * thrown.
 */
using System;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using System.IO;
using System.Globalization;
using System.Collections.Generic;
using System.Security.Principal;
using System.Security.AccessControl;
using Microsoft.Deployment.WindowsInstaller;
using Microsoft.Win32;

using Evvelia.Common.Utility;
using Evvelia.Common.Types;
using Evvelia.Backend.DataAdapter;
using Evvelia.Backend.DataAccess.Import;


namespace EvveliaCustomAction
{
    /// <summary>
    /// installFailed is only ever set to true and never reset. If one instance runs Install again
    /// after a failure, the later call also reports failure.
    /// </summary>
    public class CustomInstall
    {

        /// <summary>
        /// The progress window is created with the instance. InstallThread shows and closes it, and
        /// UpdateStatus steps it.
        /// </summary>
        private InstallProgressBar progress = new InstallProgressBar();
        // Set when the database could not be created or a module could not be added.
        private bool installFailed;

        public CustomInstall()
        {
        }

        #region public bool Install ( Microsoft.Deployment.WindowsInstaller.Session session )

        public bool Install(Microsoft.Deployment.WindowsInstaller.Session session) {
            // Each CustomActionData key and value is echoed to the installer log as an Info
            // message before any work starts.
            Trace.TraceInformation("Install()");
            foreach (var item in session.CustomActionData) {
                session.Message(InstallMessage.Info, new Record(String.Format("Key-> {0} \nValue -> {1}", item.Key, item.Value)));
            }

            //Must perform this work in a UI thread:
            System.Threading.Thread installThread = 
                new System.Threading.Thread(new System.Threading.ParameterizedThreadStart( InstallThread));
            installThread.Priority = System.Threading.ThreadPriority.AboveNormal;
            installThread.Start(session);
            // Join blocks until InstallThread has finished, so installFailed holds its final value
            // when it is read. A true result means no step recorded a failure.
            installThread.Join();
            return !installFailed;
        }

        #endregion public bool Install

        #region public void Uninstall( Session session ) { }

        public void Uninstall( Session session ) {
            try {
                // The trailing backslash is trimmed so Path.Combine builds clean paths. For
                // example, "C:\App\" becomes "C:\App", which gives "C:\App\Modules".
                String installPath = session.CustomActionData["INSTALLDIR"].TrimEnd( new char[] { '\\' } );
                String modulesPath = Path.Combine(installPath, "Modules");
                String databasePath = Path.Combine(installPath, "Database");
                String videosPath = Path.Combine(installPath, "Videos");

                // The module files are normally already gone after InstallThread's finally block.
                // Calling DeleteInstalledFile again is harmless because it skips missing files and
                // folders.
                DeleteInstalledFile(modulesPath, "Book.bin");
                DeleteInstalledFile(modulesPath, "Lexicon(English).bin");
                DeleteInstalledFile(modulesPath, "Lexicon(Latin).bin");
                DeleteInstalledFile(modulesPath, "Lexicon(Greek).bin");
                DeleteInstalledFile(modulesPath, "Book.xsd");
                DeleteInstalledFile(modulesPath, "BookMark.bin");
                DeleteInstalledFile(modulesPath, "CrossReference.bin");
                DeleteInstalledFile(modulesPath, "NoteBook.bin");
                DeleteInstalledFile(modulesPath, "BookLink.bin");
                DeleteInstalledFile(modulesPath, "Project.bin");
                DeleteInstalledFile(modulesPath, "Atlas.bin");
                DeleteInstalledFile(modulesPath, "VerseAtlasMapping.bin");
                DeleteInstalledFile(modulesPath, "CalendarDay.bin");
                DeleteInstalledFile(installPath, "Program.log");
                DeleteInstalledFile(installPath, "RendaVio.exe.new");
                DeleteInstalledFile(databasePath, "bookview.cbs");

                // The Database and Videos folders are deleted recursively with everything still in
                // them. Errors from these deletes, or a missing INSTALLDIR key, land in the catch
                // below, so Uninstall never throws.
                if (Directory.Exists(databasePath))
                    Directory.Delete(databasePath,true);
                if (Directory.Exists(videosPath))
                    Directory.Delete(videosPath,true);
            }
            catch (Exception error) {
                Trace.TraceError("Uninstall -> [{0}] [{1}]", new string[] { error.Message, error.StackTrace });
            }
        }

        #endregion

        // Update progress bar, give chance to redraw before the thread moves forward.
        private void UpdateStatus( string status, int wait ) {
            // Each call advances the bar by one StepForward and then blocks this thread for wait
            // milliseconds. The status text also goes to Trace, and the log listener is already
            // attached before the first call, so every status appears in the install log.
            Trace.TraceInformation(status);
            // Update text
            progress.SetStatus = status;  
            // Step the progress bar.
            progress.StepForward();
            // Give the UI enough time to update.
            Application.DoEvents();
            // TopMost and BringToFront are reapplied on every step, so the window returns above
            // other windows each time the bar moves.
            progress.TopMost = true;
            progress.BringToFront();
            Thread.Sleep(wait);  // give UI thread time to update
        }

        // Perform installtion heavy lifting in the background.
        private void InstallThread(object state) {

            // The installer session arrives as the object passed to Thread.Start in Install.
            Session session = (Session)state;

            string logName = "EvveliaInstall.log";
            String installPath = session.CustomActionData["INSTALLDIR"].TrimEnd( new char[] {'\\'} );
            String databasePath = Path.Combine(installPath, "Database");
            String databasePathName = Path.Combine(installPath, "Database", "bookview.cbs");
            String modulesPath = Path.Combine(installPath, "Modules");

            // Permissions are granted before anything is written to the folder. If this fails,
            // AddAccessRules only logs the error and the install carries on.
            AddAccessRules( installPath );

            string installLogPath = Path.Combine(Environment.GetFolderPath( Environment.SpecialFolder.LocalApplicationData ), logName );
            // The log is opened in Append mode, so repeated installs add to the same file. With
            // AutoFlush set, each Trace line reaches the file immediately, so the log stays
            // complete even when the thread ends on an error.
            FileStream stream = new FileStream(installLogPath, FileMode.Append, FileAccess.Write, FileShare.ReadWrite );
            TextWriterTraceListener logfile = new System.Diagnostics.TextWriterTraceListener(stream);
            Trace.Listeners.Add(logfile);
            Trace.AutoFlush = true;

            Trace.TraceInformation("Install started {0}", DateTime.Now.ToString("s") );
            Trace.TraceInformation("InstallThread -> UI Language       [{0}]", CultureInfo.CurrentUICulture.Name);
            Trace.TraceInformation("InstallThread -> OS Language       [{0}]", CultureInfo.CurrentCulture.Name);
            Trace.TraceInformation("InstallThread -> Windows Code Page [{0}]", Encoding.Default.WindowsCodePage);
            Trace.TraceInformation("InstallThread -> Code Page         [{0}]", Encoding.Default.CodePage);
            Trace.TraceInformation("InstallThread -> InstallPath       [{0}]", installPath);
            Trace.TraceInformation("InstallThread -> DatabasePath      [{0}]", databasePath);
            Trace.TraceInformation("InstallThread -> DatabasePathName  [{0}]", databasePathName);
            Trace.TraceInformation("InstallThread -> ModulesPath       [{0}]", modulesPath );

            Stopwatch sw = new Stopwatch();
            sw.Start();

            try {
                
                // The database file is Database\bookview.cbs under the install path. Its path is
                // quoted inside this string, and every adapter and data object below uses this
                // same connection string.
                string connString = string.Format( "Data Source ='{0}';Temp File Directory='';Case Sensitive=True;Max Database Size=4091;Max Buffer Size=1024;Persist Security Info=False;Encrypt Database=False;Temp File Max Size=4091", databasePathName);

                // This centres the window on the primary screen. For example, with a 1920-pixel
                // screen and a 400-pixel window, windowWidth is 1520 and X is 760, which leaves
                // 760 pixels on each side.
                int screenWidth = Screen.PrimaryScreen.Bounds.Width;
                int screenHeight = Screen.PrimaryScreen.Bounds.Height;
                int windowWidth = screenWidth - progress.Width;
                int windowHeight = screenHeight - progress.Height;
                progress.Location = new Point( windowWidth/2, windowHeight/2);
                progress.TopMost = true;
                progress.Show();

                UpdateStatus("Creating database file...", 250);
                // The database file and its empty tables are created first, and every import below
                // writes into those tables.
                using (DataAdapter dataAdapter = new DataAdapter(DatabaseType.SqlLite, connString, ConnectionLifetimeState.Stateful)) {
                    dataAdapter.CreateDatabase();
                    dataAdapter.CreateTables();
                }

                ///////////////////////////////////////////////////////////////////
                // Install the bibles.
                UpdateStatus("Adding scripture ...", 250);

                // Book.bin is always loaded. AddBibleBook can add one more file per language.
                // Under culture "fr-FR", for example, the list becomes Book.bin and
                // FrenchCrampon.bin, provided that file exists in the modules folder.
                List<String> bibleList = new List<string>();
                bibleList.Add("Book.bin");
                AddBibleBook(bibleList, modulesPath, "fr", "FrenchCrampon.bin");
                AddBibleBook(bibleList, modulesPath, "es", "SpanishTorresAmat.bin");
                AddBibleBook(bibleList, modulesPath, "de", "GermanAllioli.bin");
                AddBibleBook(bibleList, modulesPath, "pt", "PortuguesePereira.bin");
                AddBibleBook(bibleList, modulesPath, "it", "ItalianMartini.bin");
                AddBibleBook(bibleList, modulesPath, "pl", "PolishWujka.bin");
                AddBibleBook(bibleList, modulesPath, "ar", "ArabicJesuit.bin");
                AddBibleBook(bibleList, modulesPath, "zh", "ChineseSBV.bin");
                // All listed books are loaded against the same Book.xsd in the modules folder.
                this.InstallModuleFiles( connString, modulesPath, bibleList, "Book.xsd" );

                ///////////////////////////////////////////////////////////////////
                // Install the dictionaries.
                UpdateStatus("Adding dictionaries ...", 250);
                this.InstallDataFile( connString, modulesPath, "Lexicon(English).bin", "Lexicon" );
                this.InstallDataFile( connString, modulesPath, "Lexicon(Latin).bin", "Lexicon" );
                this.InstallDataFile( connString, modulesPath, "Lexicon(Greek).bin", "Lexicon" );

                ///////////////////////////////////////////////////////////////////
                // Install Commentary
                UpdateStatus("Adding commentary ...", 250);
                this.InstallDataFile( connString, modulesPath, "BookMark.bin", "BookMark" );

                ///////////////////////////////////////////////////////////////////
                // Install CrossReference
                UpdateStatus( "Adding cross references ...", 250);
                this.InstallDataFile( connString, modulesPath, "CrossReference.bin", "CrossReference" );

                ///////////////////////////////////////////////////////////////////
                // Install Notebook
                this.InstallDataFile(connString, modulesPath, "NoteBook.bin", "NoteBook");

                ///////////////////////////////////////////////////////////////////
                // Install Project
                this.InstallDataFile(connString, modulesPath, "Project.bin", "Project");

                ///////////////////////////////////////////////////////////////////
                // Install Artwork
                UpdateStatus( "Adding artwork ...", 250);
                this.InstallDataFile( connString, modulesPath, "BookLink.bin", "BookLink" );

                ///////////////////////////////////////////////////////////////////
                // Install Maps
                UpdateStatus( "Adding maps ...", 250);
                // The Atlas.bin import runs under en-US, so any culture-dependent formatting or
                // parsing in that import uses en-US rules. The previous culture is restored
                // straight afterwards. InstallDataFile catches its own exceptions, so the restore
                // line is always reached.
                var originalCulture = Thread.CurrentThread.CurrentCulture;
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                this.InstallDataFile( connString, modulesPath, "Atlas.bin", "Atlas" );
                Thread.CurrentThread.CurrentCulture = originalCulture;

                this.InstallDataFile( connString, modulesPath, "VerseAtlasMapping.bin", "VerseAtlasMapping" );

                ///////////////////////////////////////////////////////////////////
                // Install Calendar
                UpdateStatus( "Adding calendar ...", 250);
                this.InstallDataFile( connString, modulesPath, "CalendarDay.bin", "CalendarDay" );

                // Primary keys, foreign keys and indexes are created only after every import, so
                // all rows are loaded before any of them exists.
                using (DataAdapter dataAdapter = new DataAdapter(DatabaseType.SqlLite, connString, ConnectionLifetimeState.Stateful)) {

                    UpdateStatus("Adding database constraints ...", 250);
                    dataAdapter.CreatePrimaryKeys();
                    dataAdapter.CreateForeignKeys();

                    UpdateStatus("Adding database indexes ...", 250);
                    dataAdapter.CreateIndexes();

                    // The completion text is shown for half a second before the window closes. If
                    // an exception occurs, these lines are skipped.
                    this.progress.Progress = 100;
                    this.progress.SetStatus = "Custom Setup Complete!";
                    Thread.Sleep(500);
                    this.progress.Close();

                }
            }
            catch( Exception error ) {
                // Any exception not caught inside a helper ends the remaining steps here and marks
                // the install as failed.
                Trace.TraceError( "Exception InstallThread ->[{0}] [{1}]", new string[] { error.Message, error.StackTrace } );
                installFailed = true;
            }
            finally {
                // This runs whether the install succeeded or failed.
                Encryption.CryptDB( databasePathName, 0x00 );

                // The decoded module binaries are deleted on success and on failure alike, so
                // after a failed install they are gone as well.
                DeleteInstalledFile( modulesPath, "Book.bin" );
                DeleteInstalledFile( modulesPath, "Lexicon(English).bin" );
                DeleteInstalledFile( modulesPath, "Lexicon(Latin).bin" );
                DeleteInstalledFile( modulesPath, "Lexicon(Greek).bin" );
                DeleteInstalledFile( modulesPath, "Book.xsd" );
                DeleteInstalledFile( modulesPath, "BookMark.bin" );
                DeleteInstalledFile( modulesPath, "CrossReference.bin" );
                DeleteInstalledFile( modulesPath, "NoteBook.bin" );
                DeleteInstalledFile( modulesPath, "BookLink.bin" );
                DeleteInstalledFile( modulesPath, "Project.bin" );
                DeleteInstalledFile( modulesPath, "Atlas.bin" );
                DeleteInstalledFile( modulesPath, "VerseAtlasMapping.bin" );
                DeleteInstalledFile( modulesPath, "CalendarDay.bin" );

                sw.Stop();
                // Minutes and zero-padded seconds are logged. For example, 75 seconds prints as
                // "[1:15]".
                Trace.WriteLine( String.Format("[{0}:{1:00}] Exiting EvveliaInstall.", sw.Elapsed.Minutes, sw.Elapsed.Seconds) );
                // Closing Trace closes its listeners, including the log file's stream, before the
                // log is copied.
                Trace.Close();

                if( File.Exists( installLogPath ) ) {
                    // This overwrites any earlier Program.log in the install folder. Uninstall
                    // deletes that copy.
                    File.Copy( installLogPath, Path.Combine(installPath, "Program.log" ), true );
                }
            }
        }

        private void AddBibleBook(List<String> bibleList, string binaryPath, String languageCode, String binaryName) {
            // Matching is by substring of the current culture's name. With "pt-BR", the code "pt"
            // matches and PortuguesePereira.bin is added if the file exists. The check reads the
            // thread's culture, so it must run before the switch to en-US for the atlas.
            if ( System.Threading.Thread.CurrentThread.CurrentCulture.Name.Contains( languageCode ) &&
                   File.Exists( Path.Combine(binaryPath, binaryName) ) ) {
                bibleList.Add( binaryName );
                Trace.WriteLine( "Added " + Path.GetFileNameWithoutExtension(binaryName));
            }
        }


        #region private bool InstallDictionaryFile( string connString, string modulesPath, string fileName ) {

        /// <summary>
        /// Decodes one module file into memory and loads it through LoadDictionary. Unlike
        /// InstallDataFile, it does not set installFailed, so a failure shows up only as a false
        /// result and a log line.
        /// </summary>
        private bool InstallDictionaryFile( string connString, string modulesPath, string fileName ) {

            bool success = false;
            
            try {
                XmlFileData xmlData = new XmlFileData(DatabaseType.SqlLite,connString);
                string modulePath = Path.Combine( modulesPath, fileName );

                Stopwatch sw = new Stopwatch();
                sw.Start();
                using (MemoryStream ms = FileModuleProcessing.DecodeBinaryFile( modulePath )) {
                    xmlData.LoadDictionary( ms );
                }
                sw.Stop();

                Trace.WriteLine( String.Format("Elapsed [{0}:{1:00}] {2} added.", sw.Elapsed.Minutes, sw.Elapsed.Seconds, fileName) );
                success = true;
            }
            catch( Exception error ) {
                Trace.TraceError( "InstallDictionaryFile -> [{0}] [{1}]", new string[] { error.Message, fileName } );
                success = false;
            }

            return success;
        }

        #endregion


        /// <summary>
        /// All listed files are loaded into one data object, each checked against the same XSD
        /// path, and InsertBibles runs once after the loop. An error on any file goes straight to
        /// the catch, skipping InsertBibles for this call, and sets installFailed.
        /// </summary>
        private bool InstallModuleFiles( string connString, string modulesPath, List<String>fileNameList, string xsdName ) {

            bool success = false;
            
            try {
                XmlFileData xmlData = new XmlFileData(DatabaseType.SqlLite,connString);

                Stopwatch sw = new Stopwatch();
                sw.Start();

                foreach( String fileName in fileNameList ) {
                    string modulePath = Path.Combine( modulesPath, fileName );
                    using (MemoryStream ms = FileModuleProcessing.DecodeBinaryFile( modulePath )) {
                        string xsdFilePath = Path.Combine(modulesPath, xsdName);
                        xmlData.LoadBook(ms, xsdFilePath);
                    }
                }
                xmlData.InsertBibles();
 
                sw.Stop();
                Trace.WriteLine(String.Format("Elapsed [{0}:{1:00}] {2} added.", sw.Elapsed.Minutes, sw.Elapsed.Seconds, xsdName));
                success = true;
            }
            catch( Exception error ) {
                Trace.TraceError( "InstallModuleFile -> [{0}] [{1}] [{2}]", new string[] { error.Message, String.Join(",",fileNameList.ToArray()), xsdName } );
                success = false;
                installFailed = true;
            }

            return success;
        }

        /// <summary>
        /// Decodes one module file and imports it into the table named by tableName. The elapsed
        /// time is logged against the table name, so the three lexicon files each log a separate
        /// "Lexicon added." line.
        /// </summary>
        private bool InstallDataFile(string connString, string modulesPath, string fileName, String tableName ) {
            bool success = false;
            
            try {
                XmlFileData xmlData = new XmlFileData(DatabaseType.SqlLite,connString);
                string modulePath = Path.Combine( modulesPath, fileName );

                Stopwatch sw = new Stopwatch();
                sw.Start();
                using (MemoryStream ms = FileModuleProcessing.DecodeBinaryFile( modulePath )) {
                    xmlData.ImportStreamToTable(ms, tableName);
                }
                sw.Stop();

                // An error is logged with both the file and table names, and it also marks the
                // whole install as failed.
                Trace.WriteLine( String.Format("Elapsed [{0}:{1:00}] {2} added.", sw.Elapsed.Minutes, sw.Elapsed.Seconds, tableName) );
                success = true;
            }
            catch( Exception error ) {
                Trace.TraceError( "InstallDataFile -> [{0}] [{1}] [{2}]", new string[] { error.Message, fileName, tableName } );
                success = false;
                installFailed = true;
            }

            return success;
        }


        /// <summary>
        /// Gives the built-in Users group full control of the install folder and of one registry
        /// key under HKEY_LOCAL_MACHINE. It returns false on any error, but InstallThread does not
        /// read the result.
        /// </summary>
        private bool AddAccessRules(string installDirectoryPath) {

            bool success = false;
            
            try {
                // Add permissions to the installed directory.
                var securityIdentifier = new SecurityIdentifier( WellKnownSidType.BuiltinUsersSid, null );
                // ContainerInherit and ObjectInherit with PropagationFlags.None apply the rule to
                // the folder itself and are inherited by its subfolders and files.
                FileSystemAccessRule fileSystemAccessRule =
                    new FileSystemAccessRule(securityIdentifier,
                        FileSystemRights.FullControl, 
                        InheritanceFlags.ContainerInherit |InheritanceFlags.ObjectInherit,
                        PropagationFlags.None, 
                        AccessControlType.Allow);

                // The existing access list is read, extended and written back, so rules already on
                // the folder are kept.
                DirectorySecurity directorySecurity = Directory.GetAccessControl(installDirectoryPath);
                directorySecurity.AddAccessRule( fileSystemAccessRule );
                Directory.SetAccessControl( installDirectoryPath, directorySecurity );

                // Add permissions to the Registry for easier upgrades...
                using (RegistryKey baseKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32)) {
                    // The 32-bit registry view is used even on 64-bit Windows. CreateSubKey opens
                    // the key if it already exists and creates it otherwise.
                    using (RegistryKey appKey = baseKey.CreateSubKey(@"SOFTWARE\Meldeza Corporation\Evvelia Bible Study", RegistryKeyPermissionCheck.ReadWriteSubTree, RegistryOptions.None)) {

                        var regIdentifier = new SecurityIdentifier(WellKnownSidType.BuiltinUsersSid, null);
                        RegistryAccessRule registryAccessRule =
                            new RegistryAccessRule(
                                regIdentifier,
                                RegistryRights.FullControl,
                                InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit,
                                PropagationFlags.None,
                                AccessControlType.Allow);

                        // The same Users full-control rule is added to the key's existing access
                        // list and written back.
                        RegistrySecurity regSec = appKey.GetAccessControl();
                        regSec.AddAccessRule( registryAccessRule );
                        appKey.SetAccessControl( regSec );

                    }
                }
                success = true;
            }
            catch( Exception error ) {
                Trace.TraceError( "AddAccessRules -> [{0}] [{1}]", new string[] { error.Message, installDirectoryPath } );
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Deletes one file only when both its folder and the file exist. Errors are logged with
        /// their stack trace and not rethrown, so a run of these calls always continues to the end
        /// even if one delete fails.
        /// </summary>
        private void DeleteInstalledFile(String folderPath, String fileName) {
            try {
                if (Directory.Exists(folderPath)) {
                    String fullPath = Path.Combine(folderPath, fileName);
                    if (File.Exists(fullPath))
                        File.Delete(fullPath);
                }
            }
            catch (Exception error) {
                Trace.TraceError("DeleteInstalledFile -> [{0}] [{1}]", new string[] { error.Message, error.StackTrace });
            }
        }




    }

}
