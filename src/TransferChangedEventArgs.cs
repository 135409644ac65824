/*
 * Event data carrying the TransferData instance whose state changed.
 */
using System;

namespace NorleVio
{
    public class TransferChangedEventArgs : EventArgs
    {
        public TransferChangedEventArgs(TransferData transferData)
        {
            TransferData = transferData;
        }

        public TransferData TransferData { get; set; }
    }
}
