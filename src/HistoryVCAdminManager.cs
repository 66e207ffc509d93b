using System;
using System.IO;
using System.Linq;
using HistoryAPI.CrossProcessCommunication;
using PELVOVANCare.Utilities.VCUtilities;

namespace HistoryBL
{
    /// <summary>
    /// The admin service's side of the History feature, served by HistoryManagerVCAdminHost.
    /// </summary>
    public class HistoryVCAdminManager : IHistoryVCAdminServiceContract
    {
        /// <summary>
        /// The names of the files in the rescue folder, sorted and joined by ';'; empty when the
        /// folder is missing.
        /// </summary>
        public string GetRescueList()
        {
            if (!Directory.Exists(VCPathManager.RescueFolderPath))
                return string.Empty;
            return string.Join(";", Directory.GetFiles(VCPathManager.RescueFolderPath).Select(Path.GetFileName).OrderBy(name => name, StringComparer.Ordinal));
        }
    }
}
