using System;

namespace NorleVio
{
    /// <summary>
    /// Custom event args for when the progression of an action changes
    /// </summary>
    public class ProgressionChangedEventArgs : EventArgs
    {
        public int Progression { get; set; }

        /// <summary>
        /// Initializes a new ProgressionChangedEventArgs instance ready to be used
        /// </summary>
        /// <param name="count">the actual count value</param>
        /// <param name="total">the global count</param>
        public ProgressionChangedEventArgs(int count, int total)
        {
            // Integer division truncates, e.g. 2 of 3 gives 66; a zero total throws
            // DivideByZeroException.
            Progression = count * 100 / total;
        }

        /// <summary>
        /// Initializes a new ProgressionChangedEventArgs instance ready to be used
        /// </summary>
        /// <param name="progression">the actual progression</param>
        public ProgressionChangedEventArgs(int progression)
        {
            // Stored as given with no 0..100 clamp.
            Progression = progression;
        }
    }
}
