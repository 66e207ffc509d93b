/*
 * Checks the rescue list: files come back sorted and joined by ';', and removing the folder
 * afterwards yields an empty string.
 */
using System.IO;
using PELVOVANCare.Utilities.VCUtilities;
using Xunit;

namespace HistoryBL.Tests
{
    public class HistoryVCAdminManagerTests
    {
        [Fact]
        public void GetRescueListNamesTheRescueFiles()
        {
            Directory.CreateDirectory(VCPathManager.RescueFolderPath);
            // Writing b before a shows that the order comes from sorting, not from creation.
            File.WriteAllText(VCPathManager.RescueFolderPath + "b.rsc", "");
            File.WriteAllText(VCPathManager.RescueFolderPath + "a.rsc", "");

            Assert.Equal("a.rsc;b.rsc", new HistoryVCAdminManager().GetRescueList());

            Directory.Delete(VCPathManager.RescueFolderPath, true);
            Assert.Equal(string.Empty, new HistoryVCAdminManager().GetRescueList());
        }
    }
}
