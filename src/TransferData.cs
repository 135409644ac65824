/*
 * Describes a single file transfer: its id and progress, the original file with its hashes and
 * content, and the file source it came from along with index values. The constructors build
 * non-null nested objects and lists, so callers can fill them without null checks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using NorleVio.Helpers;

namespace NorleVio
{
    public class TransferData
    {
        #region ..:: Properties ::..

        public string Id { get; set; }
        public int Progression { get; set; }
        public DateTime? CompletionDateTime { get; set; }
        public string UploadId { get; set; }
        public OriginalFileData OriginalFile { get; set; }
        public FileSourceData FileSource { get; set; }
        
        #endregion

        #region ..:: Classes & Structs ::..

        public TransferData()
        {
            OriginalFile = new OriginalFileData();
            FileSource = new FileSourceData();
        }

        /// <summary>
        /// File description. The FileInfo constructor fills in path and size data and reads the
        /// file to compute its MD5, SHA3-256 and Base64 contents.
        /// </summary>
        public class FileData
        {
            public string Name { get; set; }
            public string Path { get; set; }
            public string DirectoryPath { get; set; }
            public string Extension { get; set; }
            public long Size { get; set; }
            public string Md5 { get; set; }
            public string Hash { get; set; }
            public string Base64 { get; set; }

            public FileData() { }

            /// <summary>
            /// Size comes from file.Length, which throws for a file that does not exist. Each of
            /// the three helper calls then reads the file again.
            /// </summary>
            public FileData(FileInfo file)
            {
                Name = file.Name;
                Path = file.FullName;
                DirectoryPath = file.DirectoryName;
                Extension = file.Extension;
                Size = file.Length;
                Md5 = SecurityHelper.ComputeMd5HashFromFile(file.FullName);
                Hash = SecurityHelper.ComputeSHA3256HashFromFile(file.FullName);
                // The whole file is held in memory as text about four thirds its size; for
                // example, a 3 MB file gives a Base64 string of about 4 MB.
                Base64 = SecurityHelper.ComputeBase64FromFile(file.FullName);
            }
        }

        /// <summary>
        /// Original File description
        /// </summary>
        public class OriginalFileData : FileData
        {
            
            public string IndexationCsvFilePath { get; set; }
            public string IndexationXmlFilePath { get; set; }
            public List<TransferDataIndexValue> IndexValues { get; set; }

            public OriginalFileData()
            {
                IndexValues = new List<TransferDataIndexValue>();
            }

            /// <summary>
            /// The base constructor computes the hashes first; the index values always start empty.
            /// </summary>
            public OriginalFileData(FileInfo file) : base(file)
            {
                IndexValues = new List<TransferDataIndexValue>();
            }
        }

        public class FileSourceData
        {
            /// <summary>
            /// FileSource Id 
            /// </summary>
            public string Id { get; set; }
            public string FolderPath { get; set; }
            public string ArchiveClientUrl { get; set; }
            public string ArchiveCollectionId { get; set; }
            public string ArchiveName { get; set; }
            public string ArchiveCollectionName { get; set; }
            public List<TransferDataIndexValue> IndexValues { get; set; }

            public FileSourceData()
            {
                IndexValues = new List<TransferDataIndexValue>();
            }

            /// <summary>
            /// Copies only Id, FolderPath, ArchiveClientUrl and ArchiveCollectionId, leaving
            /// ArchiveName and ArchiveCollectionName null.
            /// </summary>
            public FileSourceData(FileSource source)
            {
                Id = source.Id;
                FolderPath = source.FolderPath;
                ArchiveClientUrl = source.ArchiveClientUrl;
                ArchiveCollectionId = source.ArchiveCollectionId;
                IndexValues = new List<TransferDataIndexValue>();
                // Each source index value becomes a new TransferDataIndexValue, so the transfer's
                // list holds its own objects.
                foreach(FileSourceIndexValue sourceIndexValue in source.IndexValues)
                {
                    IndexValues.Add(new TransferDataIndexValue(sourceIndexValue));
                }
            }
        }
        
        public class TransferDataIndexValue
        {
            public string Id { get; set; }
            public string Value { get; set; }
            public string Label { get; set; }
            public string ValueId { get; set; }
            public string Type { get; set; }
            public string State { get; set; }

            public TransferDataIndexValue() { }

            public TransferDataIndexValue(FileSourceIndexValue sourceIndexValue)
            {
                Id = sourceIndexValue.Id;
                Label = sourceIndexValue.Label;
                State = sourceIndexValue.State;
                Type = sourceIndexValue.Type;
                Value = sourceIndexValue.Value;
                ValueId = sourceIndexValue.ValueId;
            }

            /// <summary>
            /// Combo values display their ValueId, and every other type displays Value. A Date
            /// whose value is the literal "Now" becomes the current local time in yyyy-MM-dd
            /// HH:mm:ss, so it changes with each call.
            /// </summary>
            public string GetDisplayValue()
            {
                var displayValue = Type == "Combo" ? ValueId : Value;
                displayValue = (Type == "Date" && displayValue == "Now") ? DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") : displayValue;
                return displayValue;
            }
        }

        #endregion
    }
}
