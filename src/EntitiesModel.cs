using System.Collections.Generic;

namespace NorleVio
{
    #region archives

    /// <summary>
    /// this class represents an archive served by a host (for the moment we assume only one archive per host)
    /// </summary>
    public class Archive
    {
        /// <summary>
        /// Copied from the server listing during Load.
        /// </summary>
        public string User_Id { get; set; }

        /// <summary>The host URL of the current archive</summary>
        public string ClientUrl { get; set; }

        /// <summary>
        /// Prefixes each collection DisplayName.
        /// </summary>
        public string Name { get; set; }

        public bool IsEnabled { get; set; }

        /// <summary>List of collection indexed by their Id as a string</summary>
        public Dictionary<string, ArchiveCollection> Collections { get; set; }
    }

    /// <summary>
    /// Base shape of id plus label shared by collections, indexes and list values.
    /// </summary>
    public class ArchiveItem
    {
        public string Id { get; set; }

        public string Label { get; set; }
    }

    /// <summary>
    /// Label is the plain collection name; DisplayName adds the archive name.
    /// </summary>
    public class ArchiveCollection : ArchiveItem
    {
        public string DisplayName { get; set; }

        /// <summary>List of indexes indexed by their Id as a string</summary>
        public Dictionary<string, ArchiveCollectionIndex> Indexes { get; set; }
    }

    /// <summary>
    /// The flags are filled only from exact "1" server values.
    /// </summary>
    public class ArchiveCollectionIndex : ArchiveItem
    {
        public bool IsMandatory { get; set; }

        public bool IsListChoice { get; set; }

        public bool IsDate { get; set; }

        public bool IsNumeric { get; set; }

        /// <summary>Indicates that the archive wishes an autofill control on the index input feature</summary>
        public bool IsAutocomplete { get; set; }

        /// <summary>List of possible values supported by the collection server (regression)
        /// List indexed by their Id as a string</summary>
        public Dictionary<string, ArchiveItem> PossibleValues { get; set; }
    }

    #endregion
}
