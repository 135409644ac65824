/*
 * Provides settings backed by a config.ini file. Each OpenRootSection builds a new
 * FileKeyValueSection. That section finds config.ini next to the executable, or else in the
 * current directory, and parses the whole file into a dictionary keyed by the last segment of each
 * header, mapping each key to its value. Comment lines are kept as entries whose keys begin with
 * '#'. Every read and write works on the current section_name, which OpenSubSection and
 * DeleteSubSection change on the same object. Mutations only set a flag. Dispose rewrites the
 * whole file through a temp copy, and only in Normal running mode, so edits last only if the
 * section is disposed.
 */
using System;
using System.Reflection;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;

using NorleVio.Infrastructure.Logging;

///Classe (chargée dans NorleVio.Infrastructure.Settings.FileSettingsProvider) permettant de se connecter au ficher config.ini en lecture écriture

namespace NorleVio.Infrastructure.Settings
{
    internal class FileSettingsProvider : ISettingsProvider
    {
        /// <summary>
        /// Shared by all sections. It is appended to temp file names so that saves within the same
        /// timestamp get distinct names.
        /// </summary>
        private static int increment_fichier_temporaire;

        public override ISettingsSection OpenRootSection()
        {
            StackTrace stackTrace = new StackTrace();
            // Frame 1 is the method that called OpenRootSection. Its name is kept only for the
            // critical log message in Dispose.
            return new FileKeyValueSection(stackTrace.GetFrame(1).GetMethod().Name);
        }

        class FileKeyValueSection : ISettingsProvider.ISettingsSection
        {
            private string section_name;
            private bool exist = true;
            private bool  config_ini_modified = false;
			private Dictionary <string,Dictionary <string,string>> config_ini_content ;
			private string config_ini_filename ="" ;
			private string caller_method_name;

            public FileKeyValueSection(string caller_method_name)
            {
				// recherche du fichier de configuration. Ce fichier doit être positionné dans le dossier de l'executable. le dossier courant peut être différent si on appelle le programme par un raccourci
                this.caller_method_name = caller_method_name;
				// checkCommandLine takes either a quoted program path or the first space-delimited
				// token. For example, "\"C:\\App\\prog.exe\" -x" gives "C:\App\prog.exe", whose
				// directory is "C:\App".
				string dir = Path.GetDirectoryName(checkCommandLine(Environment.CommandLine) ["Program"].ToString ());
				config_ini_filename = String.Format ("{0}/config.ini",dir );
				if (! File.Exists (config_ini_filename))
				//on peut alors rechercher ce fichier dans le repertoire courant
					config_ini_filename = String.Format ("{0}/config.ini",Environment.CurrentDirectory );
				config_ini_content = new Dictionary<string,Dictionary <string,string>> ();
				// Create runs while section_name is still null, so comment lines before the first
				// header go into a synthetic section. The next line then replaces whatever header
				// was parsed last with the configured settings section.
				Create ();
				section_name = AppComponents.ConfigMgr.SettingsSection;
            }

            public void Dispose()
            {
				// Nothing is written unless a mutation went through Set_Modified_True.
				if (config_ini_modified)
				{
                    using (ILoggerInstance l = AppComponents.MainLogger.GetInstance(LogType.Info, MethodBase.GetCurrentMethod()))
					{
                        // Outside Normal mode, the pending changes are logged as critical and
                        // dropped without touching the file.
                        if (Program.appMode != Program.AppRunningMode.Normal)
                        {
                            string message = string.Format("on est pas en mode normal, on ne devrait pas faire de modification. l'appel à été fait depuis {0}", caller_method_name);
                            l.Log(LogType.Critical, message);
                            return;
                        }
                        string day = (System.DateTime.Now.Day).ToString();
                        string month = (System.DateTime.Now.Month).ToString();
                        string year = (System.DateTime.Now.Year).ToString();
                        string hour = (System.DateTime.Now.Hour).ToString();
                        string minutes = (System.DateTime.Now.Minute).ToString();
                        string sec = (System.DateTime.Now.Second).ToString();
                        string ms = (System.DateTime.Now.Millisecond).ToString();
                        // Post-increment, so the first save uses 0. The suffix keeps names apart
                        // when the unpadded timestamp digits coincide.
                        int increment = FileSettingsProvider.increment_fichier_temporaire++;
                        string date = year + month + day + hour + minutes + sec + ms + "_" + increment.ToString();
                        FileInfo FI = new FileInfo(config_ini_filename);
                        string dir = FI.DirectoryName;
                        string config_tmp_file = string.Format("{0}/config{1}.ini.tmp", dir, date);
                        // Uses the same ISO-8859-15 encoding that Create reads with.
                        using (StreamWriter w = new StreamWriter(File.Open(config_tmp_file, FileMode.OpenOrCreate), Encoding.GetEncoding("iso-8859-15")))
                        {
                            // Each section is preceded by a blank line. Synthetic comment
                            // sections, whose keys start with ';', '|' or '#', are written as bare
                            // lines with no header.
                            foreach (string key1 in config_ini_content.Keys)
                            {
                                w.WriteLine();
                                if (checkCommentaire(key1) != null)
                                {
                                    foreach (string key2 in config_ini_content[key1].Keys)
                                    {
                                        w.WriteLine(string.Format("{0}", config_ini_content[key1][key2]));
                                    }
                                    continue;
                                }
                                // The root "Settings" is written with a two-segment header and
                                // every other section with three. Create keeps only the last
                                // segment, so both read back under the same key.
                                if (string.Compare(key1, "Settings") == 0)
                                    w.WriteLine(string.Format("[NorleVio\\Settings]"));
                                else
                                    w.WriteLine(string.Format("[NorleVio\\Settings\\{0}]", key1));
                                foreach (string
                                key2 in config_ini_content[key1].Keys)
                                {
                                    // Comment entries, including "#a" to "#d" from OpenSubSection,
                                    // are written as raw text. Other entries are written as
                                    // "key"="value".
                                    if (checkCommentaire(key2) != null)
                                        w.WriteLine(string.Format("{0}", config_ini_content[key1][key2]));
                                    else
                                        w.WriteLine(string.Format("\"{0}\"=\"{1}\"", key2, config_ini_content[key1][key2]));
                                }
                            }
                        }
                        // If the copy fails, the delete is skipped and the temp file stays beside
                        // config.ini.
                        try
                        {
                            File.Copy(config_tmp_file, config_ini_filename, true);
                            File.Delete(config_tmp_file);
                        }
                        catch (Exception err)
                        {
                            l.Log(LogType.Critical, "impossible de sauver le config.ini aprés une modification");
                            l.Log(LogType.Critical, err);
                        }
					}
				}
            }
            public bool Exists
            {
                get
                {
                    return exist;
                }
            }

            public void exportRegistry(string dir)
            {
            }

            GroupCollection checkKeyValue (string chaine)
			{
				// Matches "name"="value" with both sides quoted, so "Path"="C:\x" gives name Path
				// and value C:\x. Unquoted lines are not key/value lines.
				Regex keyValue = new Regex(@"""(?<name>.+)""=""(?<value>.*)""");
				if (keyValue.IsMatch(chaine))
				{
					return keyValue.Match(chaine).Groups;
				}
				return null;
			}

			GroupCollection checkCommentaire (string chaine)
			{
				// A line, or a key, whose first character is ';', '|' or '#' counts as a comment.
				// This is why the synthetic keys start with '#'.
				Regex commentaire = new Regex ("(?<Commentaire>^[;|#].*)");
				if (commentaire .IsMatch(chaine))
				{
					return commentaire.Match(chaine).Groups;
				}
				return null;
			}

			GroupCollection checkSection (string chaine)
			{
				// Needs at least one backslash segment, e.g. "[NorleVio\Settings\Foo]". The
				// Captures hold every segment after the first, and Create uses only the last,
				// "Foo". A header without a backslash is not a section.
				Regex section = new Regex(@"\[(?<NorleVio>[^\\]+)(\\(?<sections>[^\\]+))+\]");
				if (section.IsMatch(chaine))
				{
					return section.Match(chaine).Groups;
				}
				return null;
			}

			GroupCollection checkCommandLine (string chaine)
			{
				// The quoted form is tried first so that a program path containing spaces stays
				// whole. The fallback takes everything up to the first space.
				Regex initial = new Regex ("\"(?<Program>[^\"]+)\"(?<Args>.*)");
				if (initial.IsMatch(chaine))
				{
					return initial.Match(chaine).Groups;
				}
				initial = new Regex ("(?<Program>[^ ]+)[ ]*(?<Args>.*)");
				if (initial.IsMatch(chaine))
				{
					return initial.Match(chaine).Groups;
				}
				return null;
			}

            public void Create()
            {
                // FileMode.Open throws if config.ini is in neither place, so constructing a
                // section then fails.
                using (StreamReader r = new StreamReader(File.Open(this.config_ini_filename, FileMode.Open), Encoding.GetEncoding("iso-8859-15")))
                {
                    int index = 0;
                    while (!r.EndOfStream)
                    {
                        string line = r.ReadLine();
                        GroupCollection groupes;
                        // The counter index is shared between section names and keys, so every
                        // generated name in the file is unique. A first comment before any header
                        // becomes section "#0" holding key "#1", the next becomes key "#2", and so
                        // on.
                        if ((groupes = checkCommentaire(line)) != null)
                        {
                            string commentaire = groupes["Commentaire"].Value;
                            if (this.section_name != null)
                                config_ini_content[section_name]["#" + index++] = commentaire;
                            else
                            {
                                this.section_name = "#" + index++;
                                config_ini_content[section_name] = new Dictionary<string, string>();
                                config_ini_content[section_name]["#" + index++] = commentaire;
                            }

                            continue;
                        }
                        if ((groupes = checkSection(line)) != null)
                        {
                            string groupe1 = groupes["NorleVio"].Value;
                            CaptureCollection captures = groupes["sections"].Captures;
                            // Only the last segment is kept. Two headers ending in the same
                            // segment share a key, and the later one's new dictionary replaces the
                            // earlier one.
                            section_name = captures[captures.Count - 1].Value;
                            config_ini_content[section_name] = new Dictionary<string, string>();
                        }
                        GroupCollection groupes2;
                        // Not an else branch: a section header line is also tried as a key/value
                        // line.
                        // A key/value line before any header belongs to no section and is skipped.
                        if ((groupes2 = checkKeyValue(line)) != null && section_name != null)
                        {
                            string name = groupes2["name"].Value;
                            string value = groupes2["value"].Value;
                            value = Regex.Replace(value, @"\\", @"\");
                            // If a key is repeated within a section, the later line wins.
                            config_ini_content[section_name][name] = value;
                        }
					}
				}
			}

            /// <summary>
            /// Returns this same object with its current section switched. There is no separate
            /// subsection object, so the previous section is no longer addressed afterwards.
            /// </summary>
            public ISettingsProvider.ISettingsSection OpenSubSection(string sectionName, bool createIfNeeded = true)
            {
                section_name = sectionName;
                exist = true;
                if ((config_ini_content.ContainsKey (section_name) ? config_ini_content[section_name] : null) == null)
                {
                    // A newly created section gets four comment entries, "#a" to "#d", each taken
                    // from I18N or else from the default text, and is marked modified. With
                    // createIfNeeded false, Exists turns false, reads return defaults and SetValue
                    // is ignored.
                    if (createIfNeeded)
                    {
                        config_ini_content[sectionName] = new Dictionary<string, string>();
                        String com = "# tbt. Utilisation des extensions : préciser les extensions des fichiers à récupérer (si vide, tous les fichiers sont récupérés)";
                        String com1 = "# tbt. Séparer les extensions par des ;";
                        String com2 = "# tbt. Exemple extensions : \"txt;log;rtf\" : récupére les .txt, les .log et les .rtf, et rien d'autre";
                        String com3 = "# tbt. Utiliser * ou vide fait récupérer toutes les extensions possibles";
                        config_ini_content[section_name]["#a"] = AppComponents.I18N.GetStringIfExist("NorleVio_Commentaire_Chemin_Surveillance_1") ?? com;
                        config_ini_content[section_name]["#b"] = AppComponents.I18N.GetStringIfExist("NorleVio_Commentaire_Chemin_Surveillance_2") ?? com1;
                        config_ini_content[section_name]["#c"] = AppComponents.I18N.GetStringIfExist("NorleVio_Commentaire_Chemin_Surveillance_3") ?? com2;
                        config_ini_content[section_name]["#d"] = AppComponents.I18N.GetStringIfExist("NorleVio_Commentaire_Chemin_Surveillance_4") ?? com3;
                        Set_Modified_True();
                    }
                    else
                        exist = false;
                }
                return this;
			}

			/// <summary>
			/// The keys are last header segments, so subsection names cannot be told apart by
			/// nesting depth.
			/// </summary>
			public IEnumerable<string> GetSubSectionNames()
			{
                List<string> result = new List<string>();
                // Keys are last header segments, so "Settings" is left out as the root itself, and
                // so are the synthetic "#n" sections of comment lines before the first header.
                foreach (string section in config_ini_content.Keys)
                    if (section != "Settings" && checkCommentaire(section) == null)
                        result.Add(section);
                return result;
			}

			/// <summary>
			/// The recursively flag is not used. The current section becomes the deleted one, so
			/// later reads return defaults until another section is opened. The section is marked
			/// modified even if it was absent.
			/// </summary>
			public void DeleteSubSection(string sectionName, bool recursively = true)
			{
				section_name = sectionName;
				config_ini_content.Remove (section_name);
				Set_Modified_True();
			}

            /// <summary>
            /// Throws when the key is absent from the current section.
            /// </summary>
            public string GetValue(string key)
            {
				string value ;
                value = TryGetValue(key);
				if (value != null)
                    return value;
				else
                    throw new Exception("missing value in config file : "+ key);
            }

            public string TryGetValue (string key, string defaultValue = null)
			{
				if (config_ini_content.ContainsKey (section_name))
					if (config_ini_content [section_name].ContainsKey (key))
						return config_ini_content [section_name] [key];
				return  defaultValue ;
			}

			public void SetValue(string key, object value)
			{
				// Writes to a missing section are ignored, as the registry provider does.
				if (! config_ini_content.ContainsKey (section_name))
					return;
				// The comparison is on the string form. Storing an equal value does not mark the
				// section modified, so it triggers no rewrite. The value must be non-null because
				// ToString is called on it.
				if (config_ini_content.ContainsKey (section_name))
					if (config_ini_content [section_name].ContainsKey (key))
						if (config_ini_content [section_name] [key] == value.ToString())
							return;// on ne stocke pas si la valeur est la même
				config_ini_content [section_name] [key] = value.ToString();
				Set_Modified_True();
            }

			/// <summary>
			/// The section is marked modified only when a key was actually removed.
			/// </summary>
			public void DeleteValue(string key)
			{
				if (config_ini_content.ContainsKey (section_name))
					if (config_ini_content [section_name].ContainsKey (key))
					{
						config_ini_content [section_name].Remove (key);
						Set_Modified_True();
					}
			}

			/// <summary>
			/// Every mutation passes through here, so settings cannot be changed before the loggers
			/// exist.
			/// </summary>
			public void Set_Modified_True()
			{
				if (AppComponents.MainLogger == null)
                    throw new Exception("On ne peut pas modifier le config.ini avant la création des loggers...");
                config_ini_modified = true;
            }
        }
    }
}
