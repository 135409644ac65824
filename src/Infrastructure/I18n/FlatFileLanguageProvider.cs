/*
 * Serves translated strings from a table filled by Load, which reads the pipe-separated file
 * "NorleVio.lang.<code>" from the install folder for the code in the "Lang" setting. GetString
 * falls back to the key itself and logs a warning, while GetStringIfExist returns null. The two
 * Prepare methods are separate tools: they compare language files and entry lists in the install
 * folder by key and append merged lines to an output file there. All keys are compared after
 * trailing tabs, spaces, returns and null characters are trimmed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using NorleVio.Infrastructure.Logging;
using NorleVio.Infrastructure.Settings;

namespace NorleVio.Infrastructure.I18n
{
    /// <summary>
    /// The table starts empty and holds keys only after Load; before that every GetString returns
    /// its key.
    /// </summary>
    public class FlatFileLanguageProvider : ILanguageProvider
    {
        /// <summary>
        /// Filled only by Load; a key keeps its first definition and later ones are only logged.
        /// </summary>
        private readonly Dictionary<string, string> _data;
        /// <summary>
        /// Only trailing characters are removed, so "Ok \t| Valider" gives the key "Ok", and
        /// leading spaces stay part of a key.
        /// </summary>
        private readonly static char[] EndCharacters = { '\0', '\t', '\r', '\n', ' ' };

        public FlatFileLanguageProvider()
        {
            using (AppComponents.I18nLogger.GetInstance(LogType.Info, "FlatFileLanguageProvider.new()"))
            {
                _data = new Dictionary<string, string>();
            }
        }

        /// <summary>
        /// A null key makes Dictionary.TryGetValue throw ArgumentNullException.
        /// </summary>
        public string GetString(string key)
        {
            using (ILoggerInstance logInstance = AppComponents.I18nLogger.GetInstance(LogType.Trace, MethodInfo.GetCurrentMethod()))
            {
                string value;
                if (_data.TryGetValue(key, out value))
                {
                    return value;
                }
                else
                {
                    logInstance.Log(LogType.Warning
                                  , "unknown key in i18n data: " + key
                                  );
                    // when the key is not defined, returning the key only helps understanding what should
                    // be defined
                    return key;
                }
            }
        }

        /// <summary>
        /// Unlike GetString, a missing key returns null and logs no warning.
        /// </summary>
        public string GetStringIfExist(string key)
        {
            using (AppComponents.I18nLogger.GetInstance(LogType.Trace, MethodInfo.GetCurrentMethod()))
            {
                string value;
                if (_data.TryGetValue(key, out value))
                {
                    return value;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// For each key in "entrees.txt" it appends the first matching line of the French file, or
        /// the key followed by an empty "| " value, to "sorties.txt"; then it appends the French
        /// lines whose key is not in the list.
        /// </summary>
        public void PrepareFR_INTL()
        {
            var pathsortie = Path.Combine(AppComponents.ConfigMgr.InstallDirPath, "sorties.txt");
            string[] lignesEntree = File.ReadAllLines(
                Path.Combine(AppComponents.ConfigMgr.InstallDirPath, "entrees.txt"),
                Encoding.Default);
            string[] lignesFranc = File.ReadAllLines(
                Path.Combine(AppComponents.ConfigMgr.InstallDirPath, "NorleVio.lang.fr"),
                Encoding.Default);
            foreach (var lignEntree in lignesEntree)
            {
                bool trouve = false;
                foreach (var lignesFranca in lignesFranc)
                {
                    var temp = lignesFranca.Split('|')[0].TrimEnd(EndCharacters);
                    // Lines of the entry file are compared as they stand, without trimming, so "Ok
                    // " does not match the key "Ok".
                    trouve = lignEntree == temp;
                    if (trouve)
                    {
                        // The output is opened for appending on every write, so running the method
                        // twice leaves each line in the file twice.
                        using (StreamWriter w = File.AppendText(pathsortie))
                        {
                            w.WriteLine(lignesFranca);
                        }
                        break;
                    }
                }
                if (!trouve) // si on l'a pas trouvé :
                {
                    using (StreamWriter w = File.AppendText(pathsortie))
                    {
                        w.WriteLine(lignEntree + "            | ");
                    }
                }
            }
            foreach (var lignesFranca in lignesFranc)
            {
                bool trouve = false;
                var temp = lignesFranca.Split('|')[0].TrimEnd(EndCharacters);
                foreach (var lignEntree in lignesEntree)
                {
                    trouve = lignEntree == temp;
                    if (trouve)
                    {
                        break;
                    }
                }
                if (!trouve)
                {
                    using (StreamWriter w = File.AppendText(pathsortie))
                    {
                        w.WriteLine(lignesFranca);
                    }
                }
            }
        }

        /// <summary>
        /// Appends to "it.txt" every Italian line and then, for each French key missing from the
        /// Italian file, the line "&lt;key&gt; | Italien. &lt;French text&gt;".
        /// </summary>
        public void PrepareIT_INTL()
        {
            var pathsortie = Path.Combine(AppComponents.ConfigMgr.InstallDirPath, "it.txt");
            var langitalien = "NorleVio.lang.it";
            string[] lignesItal = File.ReadAllLines(
                Path.Combine(AppComponents.ConfigMgr.InstallDirPath, langitalien),
                Encoding.Default);
            var langfranca = "NorleVio.lang.fr";
            string[] lignesFranc = File.ReadAllLines(
                Path.Combine(AppComponents.ConfigMgr.InstallDirPath, langfranca),
                Encoding.Default);
            foreach (var lignesItalien in lignesItal)
            {
                bool trouve = false;
                var temp = lignesItalien.Split('|')[0].TrimEnd(EndCharacters);
                foreach (var lignesFranca in lignesFranc)
                {

                    // There is no break here, so an Italian line is written once for each French
                    // line with the same key, and once more below when no French line matched.
                    if (lignesFranca.Split('|')[0].TrimEnd(EndCharacters) == temp)
                    {
                        using (StreamWriter w = File.AppendText(pathsortie))
                        {
                            w.WriteLine(lignesItalien);
                        }
                        trouve = true;
                    }
                }
                if (!trouve) // si on l'a pas trouvé :
                {
                    using (StreamWriter w = File.AppendText(pathsortie))
                    {
                        w.WriteLine(lignesItalien);
                    }
                }
            }
            foreach (var lignesFranca in lignesFranc)
            {
                bool trouve = false;
                var temp_cpe = lignesFranca.Split('|');
                var temp = temp_cpe[0].TrimEnd(EndCharacters);
                foreach (var lignesItalien in lignesItal)
                {
                    if (lignesItalien.Split('|')[0].TrimEnd(EndCharacters) == temp)
                    {
                        trouve = true;
                        break;
                    }
                }
                // A French line with no '|' has no text to translate and is not added.
                if (!trouve && temp_cpe.Length > 1)
                {
                    // Only the part between the first and second '|' is taken, and it is trimmed
                    // at its end.
                    var temp2 = temp_cpe[1].TrimEnd(EndCharacters);
                    using (StreamWriter w = File.AppendText(pathsortie))
                    {
                        w.WriteLine(temp + " | Italien. " + temp2);
                    }
                }
            }
        }

        /// <summary>
        /// Each line is split on '|'; a line with exactly one '|' gives a key and a value, blank
        /// keys are skipped, and every other line is logged and ignored.
        /// </summary>
        public void Load()
        {
            using (ILoggerInstance logInstance = AppComponents.I18nLogger.GetInstance(LogType.Warning, MethodInfo.GetCurrentMethod()))
            {
                string lang;
                using (ISettingsProvider.ISettingsSection settings = AppComponents.SettingsProvider.OpenRootSection())
                {
                    // The language code chooses the file "NorleVio.lang.<code>" in the install
                    // folder, and "fr" is the default. When that file is missing, the table stays
                    // empty and every GetString returns its key.
                    lang = settings.TryGetValue("Lang", "fr");
                }
                var langfich = "NorleVio.lang." + lang;
                var pathfich = Path.Combine(AppComponents.ConfigMgr.InstallDirPath, langfich);
                if (!File.Exists(pathfich))
                {
                    logInstance.Log(LogType.Warning, "fichier " + langfich + " introuvable");
                    return;
                }
                // Encoding.Default reads the file with the platform's default encoding.
                string[] lines = File.ReadAllLines(pathfich, Encoding.Default);
                foreach (string line in lines)
                {
                    var mots = line.Split('|');
                    var key = mots[0].TrimEnd(EndCharacters);
                    if (string.IsNullOrEmpty(key))
                    {
                        continue;
                    }
                    // A value that itself holds a '|' gives three parts, so the whole line is
                    // ignored.
                    if (mots.Length == 2)
                    {
                        // The two characters "\n" in the file become a real line break, and the
                        // value is not trimmed.
                        var val = mots[1].Replace("\\n", Environment.NewLine);
                        // Calling Load again keeps the first value of each key and logs the others
                        // as double definitions.
                        if (_data.ContainsKey(key))
                        {
                            logInstance.Log(LogType.Warning, "Double définition de " + key);
                        }
                        else
                        {
                            _data.Add(key, val);
                        }
                    }
                    else
                    {
                        logInstance.Log(LogType.Warning, "La line '" + line + "' a été ignorée");
                    }
                }
            }
        }
    }
}
