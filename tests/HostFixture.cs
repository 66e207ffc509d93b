using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using HistoryAPI;
using HistoryBL;
using Xunit;

namespace HistoryBL.Tests
{
    /// <summary>
    /// The plug-in composed and initialized once, as the host does; the pub/sub is static, so the
    /// tests that publish share it and don't run in parallel.
    /// </summary>
    public class HostFixture
    {
        public readonly CompositionContainer Container = Host.Program.Start();
        public readonly List<HistoryChangedEventArgs> Changes = new List<HistoryChangedEventArgs>();

        public HostFixture()
        {
            Container.GetExportedValue<UpdateHistory>().HistoryChanged += (sender, args) => Changes.Add(args);
        }
    }

    [CollectionDefinition("PubSub")]
    public class PubSubCollection : ICollectionFixture<HostFixture>
    {
    }
}
