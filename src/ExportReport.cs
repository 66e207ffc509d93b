/*
 * Supplies the history screen with report details and actions as a single shared MEF export. Model
 * data comes from the imported high-privilege helper. The report viewer URL combines the
 * application folder, a theme-dependent HTML page, a zero-padded report file name and the region
 * folder from the imported localization service. UpdateReportCheck edits a saved diagnostics
 * report XML so that a chosen check is flagged as clicked. The two Begin methods hand disk tasks
 * to another module by publishing a tune-up event.
 */
using System;
using System.ComponentModel.Composition;
using PELVOVANCare.Utilities.VCUtilities;
using HistoryAPI;
using PELVOVANCareToolkit.Localization;
using PELVOVANCareToolkit.Metrics;
using PELVOVANCareToolkit.HighPrivilegeCommonFunc;
using System.Windows.Forms;
using System.Windows;
using System.Windows.Media;

namespace HistoryBL
{
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(IExportReport))]
    public class ExportReport : IExportReport
    {
        #region Member Variables
        [Import(typeof(ILocalizationSupport))]
        private ILocalizationSupport _LocalizationSupport = null;
        [Import(AllowRecomposition = true, AllowDefault = true)]
        public IHighPrivilegeCommonFunc _highCommonFunc = null;
        #endregion Member Variables

        /// <summary>
        /// Fills the ref arguments in place; with no helper imported, versionVC keeps whatever
        /// value the caller passed in.
        /// </summary>
        public void GetModelInformation(ref string modelName, ref string serialNumber, ref string stag, ref string versionVC)
        {
            if (_highCommonFunc != null)
            {
                _highCommonFunc.GetModelName(ref modelName);
                _highCommonFunc.GetSerialNumber(ref serialNumber);
                _highCommonFunc.GetServiceTag(ref stag);
                versionVC = VCCommonFunc.Instance.GetVersion();
            }
            else
            {
                modelName = string.Empty;
                serialNumber = string.Empty;
                stag = string.Empty;
            }
        }


        //System level
        public String GetSeagateUrl(int reportNumber)
        {
            string currentPath = AppDomain.CurrentDomain.BaseDirectory;
            // Report number 42 gives "HDDReport00042.xml".
            string filename = "HDDReport" + reportNumber.ToString().PadLeft(5,'0') + ".xml";
            // This region folder is kept when no localization service was imported.
            string regionFolder = "US\\en-US";
            if(_LocalizationSupport != null)
                regionFolder = _LocalizationSupport.GetRegionFolder();

            MetricsController.LogItem("History", "SeagateExportToHtml", "Click");

            string htmlPath = "html\\seagate.html?";
            Color backThemeColor = Colors.White;
            // Outside high contrast the default page is used. In high contrast the default page is
            // kept only when the desktop colour is white; otherwise the high-contrast page is
            // chosen.
            if (System.Windows.Forms.SystemInformation.HighContrast && System.Windows.SystemColors.DesktopColor == backThemeColor)
                htmlPath = "html\\seagate.html?";
            else if (System.Windows.Forms.SystemInformation.HighContrast)
                htmlPath = "html\\SeagateHighContrastStylesWhite.html?";

            string htmlfilename = "file:///" + currentPath + htmlPath + "VC=" + filename + "&langRegion=" + regionFolder;
            return htmlfilename;
        }


        //System level
        //This function is to update check/clicked attribute from default(0) to 1. After that, that check will not be display in history screen.
        public void UpdateReportCheck(string reportFileName, string link, string arg, string disk)
        {
            try
            {
                // Only the last path segment is used, so the report is always read from and saved
                // to the diagnostics report folder, whatever folder reportFileName named.
                string[] options = reportFileName.Split('\\');
                string filename = options[options.Length - 1];
                string reportFilePath = VCPathManager.HddDiagnosticsReportFolderPath + filename;

                XMLWrapper wrapper = new XMLWrapper();
                wrapper.LoadXmlFile(reportFilePath);
                wrapper.FirstChild2();
                wrapper.FindChild2("check");

                bool found = false;

                // A disk value whose first character sorts before 'A', such as a digit, matches
                // checks on Link and Hdd; any other value matches on Link, Arg and Disk. An empty
                // disk throws here and, like any failure below, is swallowed without saving.
                if (disk[0] < 'A')  // Extended
                {
                    // Both loops stop at the first matching check, so only one entry is marked
                    // even if duplicates exist.
                    do
                    {
                        if (link == wrapper.GetAttrValue("Link") && disk == wrapper.GetAttrValue("Hdd"))
                        {
                            wrapper.UpdateAttribute("Clicked", "1");
                            found = true;
                        }
                        if (found) break;
                    } while (wrapper.NextSibling2());
                }
                else
                {
                    do
                    {
                        if (link == wrapper.GetAttrValue("Link") && arg == wrapper.GetAttrValue("Arg") && disk == wrapper.GetAttrValue("Disk"))
                        {
                            wrapper.UpdateAttribute("Clicked", "1");
                            found = true;
                        }
                    } while (found == false && wrapper.NextSibling2());
                }

                // The wrapper is moved back to the root so the whole document is written.
                wrapper.GetRoot2();
                wrapper.SaveXml(reportFilePath);  // Complete modification XML
            }
            catch
            {
            }

        }

        public void BeginDiskDefragmenter(string volumeLetter)
        {
                // Both Begin methods publish the same tune-up event to the "oneclickcare" target
                // and differ only in Options, 1 here and 2 for the cleaner.
                PELVOVANCareToolkit.App.CrossModuleCommunication<PELVOVANCareToolkit.PubSub.SystemTuneupXME>.Publish(new PELVOVANCareToolkit.PubSub.SystemTuneupXME{ EventTarget = "oneclickcare", Options = 1 });
        }

        public void BeginDiskCleaner()
        {
            PELVOVANCareToolkit.App.CrossModuleCommunication<PELVOVANCareToolkit.PubSub.SystemTuneupXME>.Publish(new PELVOVANCareToolkit.PubSub.SystemTuneupXME { EventTarget = "oneclickcare", Options = 2 });
        }

    }
}
