using System;

namespace NorleVio
{
    /// <summary>
    /// Event data for an edited file source. A null original source marks an addition; handlers
    /// report the outcome through Success.
    /// </summary>
    public class FileSourceUpdatedEventArgs : EventArgs
    {
        public FileSourceUpdatedEventArgs(FileSource original, FileSource updated)
        {
            OriginalSource = original;
            UpdatedSource = updated;
        }

        public FileSource OriginalSource { get; private set; }

        public FileSource UpdatedSource { get; private set; }

        public bool Success { get; set; }

        public bool Force { get; set; }
    }
}
