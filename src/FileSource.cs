using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using NorleVio.Helpers;

namespace NorleVio
{
    /// <summary>
    /// Class representing a FileSource handled by the agent.
    /// </summary>
    public class FileSource
    {
        /// <summary>
        /// Only written by TestConflictCreation, which also returns it.
        /// </summary>
        private bool directory_conflict { get; set; }

        /// <summary>
        /// External Id from server
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Type of the FileSource
        /// </summary>
        public FileSourceType Type { get; set; }

        /// <summary>
        /// Index of the FileSource in app.config.
        /// </summary>
        public int? Index { get; set; }

        /// <summary>
        /// Password to use to connect the FileSource
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// Username of the connected computer
        /// </summary>
        public string User { get; set; }

        /// <summary>
        /// Current user Id in NorleVio
        /// </summary>
        public string UserId { get; set; }

        /// <summary>
        /// Default printer for the connected computer
        /// </summary>
        public string PrinterName { get; set; }

        /// <summary>
        /// Path of the FileSource handled.
        /// </summary>
        public string FolderPath { get; set; }

        /// <summary>
        /// List of extensions authorized for storage by this FileSource
        /// </summary>
        public List<string> AcceptedExtensions { get; set; }

        /// <summary>
        /// URL root for NorleVio server
        /// </summary>
        public string ArchiveClientUrl { get; set; }

        /// <summary>
        /// Collection Id to use when storing files using this FileSource
        /// </summary>
        public string ArchiveCollectionId { get; set; }

        /// <summary>
        /// List of indexes automatically set when storing files using this FileSource
        /// </summary>
        public List<FileSourceIndexValue> IndexValues { get; set; }

        /// <summary>
        /// List of already scanned content previously dropped in the folder.
        /// Scanning all content would create duplicates
        /// </summary>
        public List<string> DroppedContent { get; set; }

        /// <summary>
        /// Id number corresponding to the type of the FileSource
        /// </summary>
        public int TypeId => ((int)this.Type);

        /// <summary>
        /// Nice display title corresponding to the FileSource
        /// </summary>
        public string Title => "Agent (" + this.FolderPath + ")";

        public FileSource() : base()
        {
            this.AcceptedExtensions = new List<string>();
            this.IndexValues = new List<FileSourceIndexValue>();
            this.DroppedContent = new List<string>();
        }
        public FileSource(FileSourceType sourceType, int? index) : this()
        {
            this.Type = sourceType;
            this.Index = index;
        }

        /// <summary>
        /// Clone this object
        /// </summary>
        /// <returns>a copy of this object</returns>
        public FileSource Clone()
        {
            // DroppedContent is passed by reference, so the clone and the original share one list,
            // while extensions and index values get fresh copies.
            return new FileSource(this.Type, this.Index)
            {
                ArchiveClientUrl = this.ArchiveClientUrl,
                ArchiveCollectionId = this.ArchiveCollectionId,
                DroppedContent = this.DroppedContent,
                AcceptedExtensions = this.AcceptedExtensions.ToList(),
                FolderPath = this.FolderPath,
                IndexValues = this.IndexValues.Select(v => v.Clone()).ToList(),
                Password = this.Password,
                PrinterName = this.PrinterName,
                Id = this.Id,
                User = this.User,
                UserId = this.UserId
            };
        }

        /// <summary>
        /// Retrieve the app.config name of this file source section
        /// </summary>
        /// <returns>The section name of this file source</returns>
        public string GetSettingsSectionName()
        {
            // Throws InvalidOperationException when Index is null, so call only on sources that
            // have a settings slot; index 3 gives "watch3".
            return "watch" + this.Index.Value.ToString();
        }

        /// <summary>
        /// Check whether the current file source is in conflict with the desktop.ini file present in the folder.
        /// </summary>
        /// <returns></returns>
        public bool TestConflictCreation()
        {
            // Reads Id_Source from the [.ShellClassInfo] section of the folder's desktop.ini, with
            // an empty string as default when the file or key is absent; values longer than the
            // 500-character buffer are cut short.
            StringBuilder lpReturnedString = new StringBuilder(500);
            FilesHelper.MyGetPrivateProfileString(".ShellClassInfo", "Id_Source", "", lpReturnedString, Convert.ToUInt32(lpReturnedString.Capacity), System.IO.Path.Combine(this.FolderPath, "desktop.ini"));
            string oldSourceId = lpReturnedString.ToString();

            directory_conflict = false;
            //S'il n'est pas vide et qu'il est différent, conflit
            if ((oldSourceId != ""))
            {
                directory_conflict = oldSourceId != this.Id;
            }

            return directory_conflict;
        }

        /// <summary>
        /// Check whether the current file source is in conflict with the desktop.ini file present in the folder.
        /// Similar as TestConflictCreation but also reports a conflict if the id_source is empty or doesn't exist
        /// </summary>
        /// <returns></returns>
        public bool TestConflictUtilisation()
        {

            StringBuilder lpReturnedString = new StringBuilder(500);
            FilesHelper.MyGetPrivateProfileString(".ShellClassInfo", "Id_Source", "", lpReturnedString, Convert.ToUInt32(lpReturnedString.Capacity), System.IO.Path.Combine(this.FolderPath, "desktop.ini"));
            // Unlike creation, an empty or missing Id_Source counts as a conflict whenever Id is
            // not the empty string.
            return (lpReturnedString.ToString() != this.Id);
        }
    }
}
