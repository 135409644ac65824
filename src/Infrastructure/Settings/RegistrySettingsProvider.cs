/*
 * Stores settings in the current user's registry hive under a fixed path. Each RegistryKeySection
 * pairs a full path with the key it opened, which is null when the key is missing. OpenRootSection
 * creates the root key if needed. OpenSubSection returns a new section object for the appended
 * path, and each of these needs its own Dispose. Writes go straight to the registry, and mutations
 * on a missing key are silently ignored.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security;
using Microsoft.Win32;

namespace NorleVio.Infrastructure.Settings
{
    public class RegistrySettingsProvider : ISettingsProvider
    {
        private const string RootPath = @"Software\SAGES\NorleVio\Settings";

        public override ISettingsSection OpenRootSection()
        {
            var rootSection = new RegistryKeySection(RootPath, Microsoft.Win32.Registry.CurrentUser);
            if (!rootSection.Exists)
                rootSection.Create();

            return rootSection;
        }

        private class RegistryKeySection : ISettingsSection
        {
            private readonly RegistryKey _rootKey;
            private readonly string _path;
            private RegistryKey _registryKey;

            /// <summary>
            /// Exports only this key's own values, not its subkeys, as XML, with names and data
            /// escaped. The old file is deleted before appending, so each export replaces the
            /// previous one. The key must exist.
            /// </summary>
            public void exportRegistry(string export_dir)
            {

                string XmlLine = @"<value name=""{0}"" type=""string"">{1}</value>";

                if (!Directory.Exists(export_dir))
                    Directory.CreateDirectory(export_dir);

                var exportedRegFilePath = Path.Combine(export_dir, @"values.xml");
                File.Delete(exportedRegFilePath);

                using (var writer = File.AppendText(exportedRegFilePath))
                {
                    writer.WriteLine("<values>");
                    foreach (string valueName in _registryKey.GetValueNames())
                    {
                        string valueData = this.GetValue(valueName);
                        writer.WriteLine(string.Format(XmlLine, SecurityElement.Escape(valueName), SecurityElement.Escape(valueData)));
                    }
                    writer.WriteLine("</values>");
                }
            }

            public RegistryKeySection(string path, RegistryKey rootKey)
            {
                _path = path;
                _rootKey = rootKey;
                // OpenSubKey returns null for a missing path, which is what Exists reports.
                _registryKey = rootKey.OpenSubKey(path, RegistryKeyPermissionCheck.ReadWriteSubTree);
            }

            public string GetValue(string key)
            {
                var value = TryGetValue(key);
                if (value != null)
                    return value;
                else
                    throw new Exception($"Missing value in registry: '{key}'. Path = {_path}");
            }

            public bool Exists => _registryKey != null;

            public void Create()
            {
                // CreateSubKey's result is closed and the key is reopened with the same permission
                // check that the constructor uses.
                if (Exists) return;
                // CreateSubKey's result is closed and the key reopened with the same permission
                // check as the constructor uses.
                _rootKey.CreateSubKey(_path).Close();
                _registryKey = _rootKey.OpenSubKey(_path, RegistryKeyPermissionCheck.ReadWriteSubTree);
            }

            public ISettingsSection OpenSubSection(string sectionName, bool createIfNeeded = true)
            {
                // For example, "Foo" under the root gives the path RootPath plus "\Foo", opened
                // from the same hive.
                var section = new RegistryKeySection(_path + '\\' + sectionName, _rootKey);
                if (createIfNeeded && !section.Exists)
                    section.Create();

                return section;
            }

            public IEnumerable<string> GetSubSectionNames()
            {
                return Exists ? _registryKey.GetSubKeyNames() : Enumerable.Empty<string>();
            }

            public void DeleteSubSection(string sectionName, bool recursively = true)
            {
                if (_registryKey == null)
                    return;

                // The name is checked first, so deleting a missing subsection does nothing instead
                // of throwing.
                if (GetSubSectionNames().Contains(sectionName))
                {
                    if (recursively)
                        _registryKey.DeleteSubKeyTree(sectionName);
                    else
                        _registryKey.DeleteSubKey(sectionName);
                }
            }

            public void SetValue(string key, object value)
            {
                if (_registryKey == null)
                    return;

                _registryKey.SetValue(key, value);
            }

            public string TryGetValue(string key, string defaultValue = null)
            {
                // Returns defaultValue when the key or the value is missing. A stored value is
                // cast to string.
                return Exists ? (string)_registryKey.GetValue(key, defaultValue) : defaultValue;
            }

            public void DeleteValue(string key)
            {
                if (_registryKey == null)
                    return;

                // Passing false makes a missing value a no-op.
                _registryKey.DeleteValue(key, throwOnMissingValue: false);
            }

            public void Dispose()
            {
                if (_registryKey == null)
                    return;

                // Closes only this section's key. The shared hive in _rootKey stays open.
                _registryKey.Close();
            }
        }
    }
}
