/*
 * Tests the IExportReport composed in the host fixture. Model information comes from the
 * privileged helper, and each call marks only the first report check that matches. Each of the two
 * disk tools publishes a tuneup message. The PubSub collection keeps these tests from running in
 * parallel with others that share the static bus.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using HistoryAPI;
using PELVOVANCare.Utilities.VCUtilities;
using PELVOVANCareToolkit.App;
using PELVOVANCareToolkit.HighPrivilegeCommonFunc;
using PELVOVANCareToolkit.PubSub;
using Xunit;

namespace HistoryBL.Tests
{
    [Collection("PubSub")]
    public class ExportReportTests
    {
        private readonly HostFixture _host;
        private readonly IExportReport _export;

        public ExportReportTests(HostFixture host)
        {
            _host = host;
            // Taken from the fixture's container, so, unlike the bare instance in the second test,
            // this export can reach the helper.
            _export = host.Container.GetExportedValue<IExportReport>();
        }

        [Fact]
        public void GetModelInformationAsksTheHelper()
        {
            IHighPrivilegeCommonFunc helper = _host.Container.GetExportedValue<IHighPrivilegeCommonFunc>();
            // The expected ids are read from the same helper, so the test holds on any machine,
            // including one whose DMI files are missing and give empty strings.
            string expectedModel = null, expectedSerial = null, expectedTag = null;
            helper.GetModelName(ref expectedModel);
            helper.GetSerialNumber(ref expectedSerial);
            helper.GetServiceTag(ref expectedTag);
            // Non-empty starting values show that every ref argument is overwritten, the version
            // included.
            string model = "m", serial = "s", tag = "t", version = "v";

            _export.GetModelInformation(ref model, ref serial, ref tag, ref version);

            Assert.Equal(new[] { expectedModel, expectedSerial, expectedTag, VCCommonFunc.Instance.GetVersion() }, new[] { model, serial, tag, version });
        }

        [Fact]
        public void GetModelInformationWithoutTheHelperEmptiesTheIds()
        {
            string model = "m", serial = "s", tag = "t", version = "v";

            // Built outside the container, the export has no helper, and the test expects the
            // three ids to be set to empty and the version to be left as passed.
            new ExportReport().GetModelInformation(ref model, ref serial, ref tag, ref version);

            Assert.Equal(new[] { "", "", "", "v" }, new[] { model, serial, tag, version });
        }

        [Fact]
        public void UpdateReportCheckMarksOnlyTheFirstMatch()
        {
            Directory.CreateDirectory(VCPathManager.HddDiagnosticsReportFolderPath);
            string path = VCPathManager.HddDiagnosticsReportFolderPath + "HDDReport00001.xml";
            // Seven checks: indexes 2 and 3 both match Link L, Arg A and Disk C, and indexes 5 and
            // 6 both have Hdd 0, so a mark on the second of either pair would show the search went
            // past its first match.
            File.WriteAllText(path, "<Report><check Link=\"L\" Arg=\"A\" Disk=\"D\" /><check Link=\"L\" Arg=\"B\" Disk=\"C\" />"
                + "<check Link=\"L\" Arg=\"A\" Disk=\"C\" /><check Link=\"L\" Arg=\"A\" Disk=\"C\" />"
                + "<check Link=\"L\" Hdd=\"1\" /><check Link=\"L\" Hdd=\"0\" /><check Link=\"L\" Hdd=\"0\" /></Report>");
            // The file lies in the report folder while the name passed points elsewhere, so only
            // its file name is expected to count.
            string reportFileName = @"C:\Diagnostics\Reports\HDDReport00001.xml";

            _export.UpdateReportCheck(reportFileName, "L", "A", "C");
            // A disk of "0" is expected to mark index 5, the first check whose Hdd is 0, even
            // though those checks carry no Arg.
            _export.UpdateReportCheck(reportFileName, "L", "A", "0");
            // The text is kept before the third call so that the last assertion can show an empty
            // disk changes nothing.
            string updated = File.ReadAllText(path);
            _export.UpdateReportCheck(reportFileName, "L", "A", "");

            // Only indexes 2 and 5 are expected to get Clicked="1"; checks without the attribute
            // read as empty.
            Assert.Equal(new[] { "", "", "1", "", "", "1", "" }, XDocument.Parse(updated).Root.Elements("check").Select(check => (string)check.Attribute("Clicked") ?? ""));
            Assert.Equal(updated, File.ReadAllText(path));
        }

        [Fact]
        public void DiskToolsAskTheTuneupModule()
        {
            List<string> received = new List<string>();
            // The subscriber joins each message's EventTarget and Options, so "oneclickcare1" is
            // the defragmenter's request and "oneclickcare2" the cleaner's.
            CrossModuleCommunication<SystemTuneupXME>.Subscribe(xme => received.Add(xme.EventTarget + xme.Options), DispatchThread.CurrentThread);

            _export.BeginDiskDefragmenter("C");
            _export.BeginDiskCleaner();

            Assert.Equal(new[] { "oneclickcare1", "oneclickcare2" }, received);
        }
    }
}
