/*
 * Event data that carries one FileSource, set at construction and replaceable through its public
 * setter.
 */
namespace NorleVio{
    using System;

    public class SourcesListChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Stores the given source without checking it, so null is kept as is.
        /// </summary>
        public SourcesListChangedEventArgs(FileSource source)
        {
            fileSource = source;
        }

        public FileSource fileSource
        {
            get;
            set;
        }
    }
}
