using System.Reflection;
using System.Runtime.InteropServices;

// General information about the program. RendaVio reads the file version of EvveliaUI.exe and
// updates a 1.2 installation.
[assembly: AssemblyTitle("Evvelia Bible Study")]
[assembly: AssemblyDescription("Bible study program: Scripture, search, bookmarks, cross references, notebooks, dictionary, library, atlas and calendar.")]
[assembly: AssemblyCompany("Meldeza Corporation")]
[assembly: AssemblyProduct("Evvelia Bible Study")]
[assembly: AssemblyCopyright("Copyright © Meldeza Corporation")]
[assembly: ComVisible(false)]
[assembly: AssemblyVersion("1.2.0.0")]
[assembly: AssemblyFileVersion("1.2.0.0")]
