/*
 * Defines the XML shape of a server reply, read through XmlSerializer, plus the program entry
 * point. The reply carries a result code, a session cookie, update details, FTP credentials, and
 * nested lists of sources, archives and collections; each collection lists its indexes with their
 * possible values, group members and child indexes. Main reads a run mode from the command line,
 * sets up shared components and exception logging, starts the agents, and then runs an AppContext
 * whose arguments depend on that mode.
 */
namespace NorleVio
{
	using System;
	using System.Xml.Serialization;
	using System.Windows.Forms;

	public partial class webservices
	{

		[XmlElement]

		public int Result;

		[XmlElement]

		public string Cookie;

		[XmlElement]

		public string Cookie_Duration;

		/// <summary>
		/// XmlSerializer reads this as xs:dateTime text, so the server must send that format for
		/// parsing to succeed.
		/// </summary>
		[XmlElement]

		public System.DateTime Cookie_Expiration_Date;

		[XmlElement]

		public string Response;

		[XmlElement]

		public string Error_Msg;

		[XmlElement]

		public string Version_Retour_Numero;

		[XmlElement]

		public string Version_Retour_MD5;

		[XmlElement]

		public string Version_Retour_Url;

		[XmlElement]

		public string Source_Id;

		/// <summary>
		/// The nested list fields start out as empty objects, so a reply without these elements
		/// gives empty lists rather than null.
		/// </summary>
		[XmlElement]
		public SourceInfos Sources_List = new SourceInfos();

		public class SourceInfos
		{


			/// <summary>
			/// With XmlElement on a List, items are repeated Sources elements directly under
			/// Sources_List, with no extra wrapper element around them.
			/// </summary>
			[XmlElement]
			public System.Collections.Generic.List<SourceInfo> Sources = new System.Collections.Generic.List<SourceInfo>();
		}

		public class SourceInfo
		{



			[XmlElement]
			public int Source_Id;

			[XmlElement]
			public string User_Id;

			[XmlElement]
			public string Coll_Id;

			[XmlElement]

			public string Folder;

			[XmlElement]

			public string Date_Dernier_Document;

			[XmlElement]

			public string Extensions;

			[XmlElement]

			public string Printer;

			[XmlElement]

			public string Url_Client;

			[XmlElement]

			public string User;

		}

		[XmlElement]

		public string FTP_Server;

		[XmlElement]

		public string FTP_Login;

		[XmlElement]

		public string FTP_Password;

		[XmlElement]

		public string Upload_Id;

		[XmlElement]
		public ArchiveInfos Archive_List = new ArchiveInfos();

		public class ArchiveInfos
		{

			[XmlElement]
			public System.Collections.Generic.List<ArchiveInfo> Archive = new System.Collections.Generic.List<ArchiveInfo>();
		}

		public class ArchiveInfo
		{

			[XmlElement]

			public string User_Id;

			[XmlElement]

			public string Url_Archive;

			[XmlElement]

			public string Label;

			[XmlElement]

			public string Version;

			[XmlElement]
			public bool Enabled;

		}

		[XmlElement]
		public CollectionInfos Collections_List = new CollectionInfos();

		public class CollectionInfos
		{

			[XmlElement]
			public System.Collections.Generic.List<CollectionInfo> Collections = new System.Collections.Generic.List<CollectionInfo>();
		}

		public class CollectionInfo
		{

			[XmlElement]

			public string Coll_Id;

			[XmlElement]

			public string Label;

			[XmlElement]
			public IndexInfos Index_List = new IndexInfos();

		}

		public class IndexInfos
		{

			[XmlElement]
			public System.Collections.Generic.List<IndexInfo> Index = new System.Collections.Generic.List<IndexInfo>();
		}

		public class IndexInfo
		{

			[XmlElement]

			public string Index_Id;

			[XmlElement]

			public string Label;

			/// <summary>
			/// The Is_ flags and Mandatory are kept as raw text; callers must compare the strings
			/// themselves.
			/// </summary>
			[XmlElement]

			public string Mandatory;

			[XmlElement]

			public string Is_ListChoice;

			[XmlElement]

			public string Is_Date;

			[XmlElement]

			public string Is_Numeric;

			[XmlElement]

			public string Is_Autocomplete;

			[XmlElement]

			public string Is_Son;

			[XmlElement]

			public string Father;

			[XmlElement]
			public Possible_ValueInfos Possible_Value_List = new Possible_ValueInfos();

			[XmlElement]
			public SonInfos Son_List = new SonInfos();

		}

		public class Possible_ValueInfos
		{

			[XmlElement]
			public System.Collections.Generic.List<Possible_ValueInfo> Possible_Value = new System.Collections.Generic.List<Possible_ValueInfo>();
		}

		public class Possible_ValueInfo
		{

			[XmlElement]
			public string Id;

			[XmlElement]

			public string Label;

			[XmlElement]

			public string Id_Father;

			[XmlElement]

			public string Nom_Groupe;

			[XmlElement]
			public Membre_GroupeInfos Membre_Groupe_List = new Membre_GroupeInfos();

		}

		public class Membre_GroupeInfos
		{

			[XmlElement]
			public System.Collections.Generic.List<Membre_GroupeInfo> Membre_Groupe = new System.Collections.Generic.List<Membre_GroupeInfo>();
		}

		public class Membre_GroupeInfo
		{

			[XmlElement]
			public string Id;

			[XmlElement]
			public string Label;

		}

		public class SonInfos
		{

			[XmlElement]
			public System.Collections.Generic.List<SonInfo> Son = new System.Collections.Generic.List<SonInfo>();
		}

		public class SonInfo
		{

			[XmlElement]

			public string Index_Id;

			[XmlElement]
			public string Label;

		}

	}

	internal static class Program
	{

		/// <summary>
		/// updatedatabase and intranet get the implicit values 3 and 4; Main handles only the first
		/// three modes.
		/// </summary>
		public enum AppRunningMode { Normal=0, NoInterface=1, Invisible=2, updatedatabase, intranet}

		/// <summary>
		/// Public and static so other code can change it while Main waits in Invisible mode.
		/// </summary>
		public static AppRunningMode appMode = AppRunningMode.Normal;

		/// <summary>
		///  Main entry point for the application.
		///  
		///  Trois modes d'exécution gérés :
		///   1) Exécution normale : la fenêtre de l'application est affichée.
		///   2) No-Interface : pas de fenêtre, uniquement les dossiers surveillés de l'utilisateur courant.
		///   3) Invisible : l'application attend qu'un autre mode soit choisi avant d'afficher son contexte.
		///   
		/// </summary>
		[STAThread]
		public static void Main(string[] args)
		{
			ParseArgs(args, ref appMode);
			AppComponents.Initialize();
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			// Both handlers are attached before StartAgents, so exceptions thrown while the agents
			// start are logged too. ThreadException covers the Windows Forms UI thread, and
			// UnhandledException covers other threads.
			Application.ThreadException += OnThreadException;
			AppDomain.CurrentDomain.UnhandledException += OnUnhandledException;
			AppComponents.StartAgents(true);
			if (appMode == AppRunningMode.Normal) {
				AppComponents.context = new AppContext(true, false);
				Application.Run(AppComponents.context);
			} else {
				if (appMode == AppRunningMode.NoInterface) {
					// Only the current user's Watch sources are loaded when running without the
					// main window.
					AppComponents.FileSourcesMgr.RetrieveOnlyCurrentUserSources(FileSourceType.Watch);
					AppComponents.context = new AppContext(false, false);
					Application.Run(AppComponents.context);
				} else {
					if (appMode == AppRunningMode.Invisible) {
						AppComponents.FileSourcesMgr.RetrieveOnlyCurrentUserSources(FileSourceType.Watch);
						AppComponents.TransfersMgr.OnLoadTransfertsRequested(null, null);
						// Polls once per second. The loop ends only when other code sets appMode
						// to something other than Invisible.
						while (appMode == AppRunningMode.Invisible) {
							System.Threading.Thread.Sleep(1000);
						}
						if (appMode == AppRunningMode.Normal) {
							// The second AppContext argument is true only on this path, after the
							// Invisible wait.
							AppComponents.context = new AppContext(true, true);
							Application.Run(AppComponents.context);
						} else {
							if (appMode == AppRunningMode.NoInterface) {
								AppComponents.context = new AppContext(false, true);
								Application.Run(AppComponents.context);
							}
						}
					}
				}
			}
		}

		private static void ParseArgs(string[] args, ref AppRunningMode appMode)
		{
			// Resets to Normal first, so no flags means a normal run. Unknown arguments are
			// ignored, and the last matching flag wins: "/invisible /no-interface" gives
			// NoInterface.
			appMode = AppRunningMode.Normal;
			foreach (string arg in args) {
				if ((arg == "/no-interface")) {
					appMode = AppRunningMode.NoInterface;
				}
				if ((arg == "/invisible")) {
					appMode = AppRunningMode.Invisible;
				}
			}
		}

		private static void OnThreadException(object sender, System.Threading.ThreadExceptionEventArgs ex)
		{
			AppComponents.MainLogger.Log(NorleVio.Infrastructure.Logging.LogType.Critical, "MyThreadException", ex.Exception, null);
		}

		private static void OnUnhandledException(object sender, System.UnhandledExceptionEventArgs e)
		{
			// ExceptionObject is typed as object, so it is cast to Exception before being passed
			// to the logger.
			AppComponents.MainLogger.Log(NorleVio.Infrastructure.Logging.LogType.Critical, "MyUnhandledException", (System.Exception)e.ExceptionObject, null);
		}

	}
}
