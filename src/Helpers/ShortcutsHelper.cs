/*
 * Uses the Windows Script Host COM shell to load .lnk files and change their icons.
 * SetIconOfAllShortcuts scans one directory, loads each .lnk through GetShortcut, keeps those
 * whose target starts with the given path, and passes them to SetShortcutIcon. SetShortcutIcon
 * saves a shortcut only when its icon file name differs from the one requested.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;

using static NorleVio.AppComponents;

using IWshRuntimeLibrary;

using NorleVio.Infrastructure.Logging;

using File = IWshRuntimeLibrary.File;

namespace NorleVio.Helpers
{
    public static class ShortcutsHelper
    {
        /// <summary>
        /// Pulls the icon file name out of an IconLocation string "path,index": "C:\App\x.ico,0"
        /// gives "x.ico".
        /// </summary>
        private static string GetShortcutIconName(string location)
        {
            using (GuiLogger.GetInstance(type: LogType.Debug, methodBase: MethodBase.GetCurrentMethod()))
            {
                // Split always returns at least one element, so for a non-empty location this is
                // the path part before the first comma.
                String fileName = location.Split(separator: new[] { ',' }).FirstOrDefault();

                if (fileName == null)
                {
                    return null;
                }

                // Only the part after the last backslash is kept, so the comparison in
                // SetShortcutIcon ignores the icon's folder.
                return fileName.Split(separator: new[] { '\\' }).Last();
            }
        }

        /// <summary>
        /// Non-.lnk paths, in any letter case, give null, which callers use to skip the file.
        /// </summary>
        public static IWshShortcut GetShortcut(string filePath)
        {
            if (!filePath.EndsWith(value: ".lnk", comparisonType: StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }
            // CreateShortcut loads an existing shortcut's properties; nothing is written to disk
            // until Save is called.
            WshShell shell = new WshShell();
            return (IWshShortcut)shell.CreateShortcut(PathName: filePath);
        }

        /// <summary>
        /// Does nothing when the current icon file name already equals iconName, so unchanged
        /// shortcuts are not rewritten.
        /// </summary>
        public static void SetShortcutIcon(IWshShortcut shrt, string iconName)
        {
            using (GuiLogger.GetInstance(type: LogType.Debug, methodBase: MethodBase.GetCurrentMethod()))
            {
                // A same-named icon in a different folder counts as already set and is left alone.
                if (ShortcutsHelper.GetShortcutIconName(location: shrt.IconLocation) == iconName)
                {
                    return;
                }

                // The new location has no ",index" part, so the first icon in the file is used.
                shrt.IconLocation = Path.Combine(path1: ConfigMgr.InstallDirPath, path2: iconName);

                shrt.Save();
            }
        }

        /// <summary>
        /// Changes the icon of every top-level shortcut in directoryPath whose target starts with
        /// the part of targetFilePath before its first comma. Subdirectories are not searched, and
        /// a missing directory is ignored.
        /// </summary>
        public static void SetIconOfAllShortcuts(string directoryPath, string targetFilePath, string iconName)
        {
            using (GuiLogger.GetInstance(type: LogType.Debug, methodBase: MethodBase.GetCurrentMethod()))
            {
                var di = new DirectoryInfo(path: directoryPath);
                if (!di.Exists)
                {
                    return;
                }

                // Only target[0], the part before the first comma, is used for matching.
                var target = targetFilePath.Split(separator: new[] { ',' });

                // Every file is passed to GetShortcut, which returns null for anything that is not
                // a .lnk file.
                foreach (var file in di.GetFiles())
                {
                    var shortcut = ShortcutsHelper.GetShortcut(filePath: file.FullName);
                    // Prefix match, ignoring case: a target of "C:\Apps" matches shortcuts that
                    // point anywhere under that path, such as "C:\Apps\Tool.exe".
                    if ((shortcut == null) || (!shortcut.TargetPath.Split(separator: new[] { ',' })[0].StartsWith(value: target[0], comparisonType: StringComparison.InvariantCultureIgnoreCase)))
                    {
                        continue;
                    }

                    ShortcutsHelper.SetShortcutIcon(shrt: shortcut, iconName: iconName);
                }
            }
        }
    }
}
