/*
 * Extends transfer change event data with a progression value held as text rather than a number.
 */
namespace NorleVio
{
    public class TransferProgressionChangedEventArgs : TransferChangedEventArgs
    {
        public TransferProgressionChangedEventArgs(TransferData transferData, string progression) : base(transferData)
        {
            Progression = progression;
        }

        public string Progression { get; set; }
    }
}
