using System;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using HistoryAPI;
using PELVOVANCare.Utilities.VCUtilities;
using PELVOVANCareToolkit.APIs;
using PELVOVANCareToolkit.PubSub;

namespace HistoryBL
{
    /// <summary>
    /// Keeps the history file, a History root with one Item element a record, and tells of its
    /// changes. Shared policy means one instance serves every importer.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(UpdateHistory))]
    public class UpdateHistory
    {
        /// <summary>
        /// Tells the History screen that a category changed.
        /// </summary>
        public event EventHandler<HistoryChangedEventArgs> HistoryChanged;

        public void AddDataToHistory(SoftwareDataXME xme)
        {
            XDocument history = LoadHistory();
            history.Root.Add(new XElement("Item",
                new XAttribute("Type", (int)HistoryCategory.Software),
                new XAttribute("Id", xme.Id),
                new XAttribute("Name", xme.Name),
                new XAttribute("Version", xme.Version),
                new XAttribute("Date", DateTime.Now.ToString("s"))));
            history.Save(VCPathManager.HistoryFilePath);
            OnHistoryChanged(new HistoryChangedEventArgs { Type = HistoryCategory.Software, Id = xme.Id });
        }

        /// <summary>
        /// Removes the records of the category whose id equals args.Id.
        /// </summary>
        public void DeleteDataFromHistoryCollection(HistoryChangedEventArgs args)
        {
            XDocument history = LoadHistory();
            history.Root.Elements("Item")
                .Where(item => (string)item.Attribute("Type") == ((int)args.Type).ToString() && (string)item.Attribute("Id") == args.Id)
                .Remove();
            history.Save(VCPathManager.HistoryFilePath);
            OnHistoryChanged(args);
        }

        public void OnHistoryChanged(HistoryChangedEventArgs args)
        {
            EventHandler<HistoryChangedEventArgs> handler = HistoryChanged;
            if (handler != null)
                handler(this, args);
        }

        /// <summary>
        /// An empty history until the first write makes the file.
        /// </summary>
        private static XDocument LoadHistory()
        {
            if (File.Exists(VCPathManager.HistoryFilePath))
                return XDocument.Load(VCPathManager.HistoryFilePath);
            return new XDocument(new XElement("History"));
        }
    }
}
