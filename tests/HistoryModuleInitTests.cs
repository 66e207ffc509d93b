/*
 * Drives the plug-in as the host does, by publishing command lines and software data on the static
 * bus. Each test then checks the history file and the HistoryChanged events the fixture records.
 * Every test starts from the same three records.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;
using PELVOVANCare.Utilities.VCUtilities;
using PELVOVANCareToolkit.APIs;
using PELVOVANCareToolkit.App;
using PELVOVANCareToolkit.PubSub;
using Xunit;

namespace HistoryBL.Tests
{
    [Collection("PubSub")]
    public class HistoryModuleInitTests
    {
        /// <summary>
        /// Two records share the Id REC1 in different categories, so a delete must match on Type as
        /// well as Id.
        /// </summary>
        private const string Records = "<History><Item Type=\"0\" Id=\"REC1\" /><Item Type=\"0\" Id=\"REC2\" /><Item Type=\"1\" Id=\"REC1\" /></History>";
        private readonly HostFixture _host;

        public HistoryModuleInitTests(HostFixture host)
        {
            _host = host;
            // The fixture is shared across the collection, so its change list keeps events from
            // earlier tests unless cleared here.
            _host.Changes.Clear();
            File.WriteAllText(VCPathManager.HistoryFilePath, Records);
        }

        private static void PublishCommandLine(params string[] parameters)
        {
            CrossModuleCommunication<CommandLineParametersXME>.Publish(new CommandLineParametersXME { CommandLineParameters = parameters });
        }

        private static string[] Items()
        {
            // Each record reads as its Type followed by its Id, such as "0REC2" for Software's
            // REC2.
            return XDocument.Load(VCPathManager.HistoryFilePath).Root.Elements("Item")
                .Select(item => item.Attribute("Type").Value + item.Attribute("Id").Value).ToArray();
        }

        [Fact]
        public void HistoryChangedRaisesTheEventAndLeavesTheFile()
        {
            // Category "1" is Driver; with no id given, the event is expected to carry an empty Id
            // and the file to stay byte for byte the same.
            PublishCommandLine("-historychanged", "1");

            HistoryAPI.HistoryChangedEventArgs change = Assert.Single(_host.Changes);
            Assert.Equal(HistoryCategory.Driver, change.Type);
            Assert.Equal(string.Empty, change.Id);
            Assert.Equal(Records, File.ReadAllText(VCPathManager.HistoryFilePath));
        }

        [Fact]
        public void HistoryDeleteRemovesOnlyThatRecordOfThatCategory()
        {
            PublishCommandLine("-historydelete", "0", "REC1");

            Assert.Equal(new[] { "0REC2", "1REC1" }, Items());
            Assert.Equal("REC1", Assert.Single(_host.Changes).Id);
        }

        [Fact]
        public void ASwitchWithoutItsValuesStillTellsOfTheChange()
        {
            // Without their values, the two switches are still expected to raise one event each
            // and delete nothing.
            PublishCommandLine("-historychanged");
            PublishCommandLine("-historydelete");

            Assert.Equal(2, _host.Changes.Count);
            Assert.Equal(new[] { "0REC1", "0REC2", "1REC1" }, Items());
        }

        [Fact]
        public void SoftwareDataIsAddedToTheHistory()
        {
            // The new record is expected at the end with Type 0, since software data is always
            // filed as Software.
            CrossModuleCommunication<SoftwareDataXME>.Publish(new SoftwareDataXME { Id = "REC9", Name = "Tool", Version = "2.0" });

            Assert.Equal(new[] { "0REC1", "0REC2", "1REC1", "0REC9" }, Items());
            XElement added = XDocument.Load(VCPathManager.HistoryFilePath).Root.Elements("Item").Last();
            Assert.Equal("Tool", added.Attribute("Name").Value);
            Assert.Equal("2.0", added.Attribute("Version").Value);
            Assert.Equal(HistoryCategory.Software, Assert.Single(_host.Changes).Type);
        }
    }
}
