using System;
using PELVOVANCareToolkit.APIs;

namespace HistoryAPI
{
    /// <summary>
    /// Tells which category of the history changed, and the record's id where there is one.
    /// </summary>
    public class HistoryChangedEventArgs : EventArgs
    {
        public HistoryCategory Type { get; set; }

        public string Id { get; set; }
    }
}
