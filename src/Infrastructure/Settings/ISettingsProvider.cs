/*
 * Defines the settings contract. A provider opens a root section, and each section is a disposable
 * handle that reads, writes and deletes string values and manages named subsections.
 * FileSettingsProvider and RegistrySettingsProvider both derive from it.
 */
using System;
using System.Collections.Generic;

namespace NorleVio.Infrastructure.Settings
{
    public abstract class ISettingsProvider
    {
        public abstract ISettingsSection OpenRootSection();

        public interface ISettingsSection : IDisposable
        {
            bool Exists { get; }
            void exportRegistry(string dir);
            void Create();
            ISettingsSection OpenSubSection(string sectionName, bool createIfNeeded = true);
            IEnumerable<string> GetSubSectionNames();
            void DeleteSubSection(string sectionName, bool recursively = true);
            string GetValue(string key);
            string TryGetValue(string key, string defaultValue = null);
            void SetValue(string key, object value);
            void DeleteValue(string key);
        }
    }
}
