using System;
using System.Linq;
using PELVOVANCareToolkit.Plugins;
using System.ComponentModel.Composition;
using HistoryAPI;
using PELVOVANCareToolkit.App;
using PELVOVANCareToolkit.PubSub;

namespace HistoryBL
{
    /// <summary>
    /// Module for setting up the HistoryBL
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(IModuleInit))]   
    public class HistoryModuleInit : IModuleInit
    {
        #region IModuleInit Members

        public void Initialize()
        {
            // IsPublished starts false on every initialization.
            IsInitialized = true;
            IsPublished = false;

            // Subscribe to event when command line parameters are sent from elsewhere.
            CrossModuleCommunication<CommandLineParametersXME>.Subscribe(ParseCommandLine, DispatchThread.CurrentThread);
            //Subscribe SoftwareDataXME, and write to History.
            CrossModuleCommunication<SoftwareDataXME>.Subscribe(AddDataToHistory, DispatchThread.MainThread);
        }

        public void ConfigureLocalization()
        {

        }

        /// <summary>
        /// Get or set a value that indicates if the module has been initialized
        /// </summary>
        public bool IsInitialized
        { get; set; }

        public bool IsPublished
        { get; set; }

        #endregion

        private void AddDataToHistory(SoftwareDataXME xme)
        {
            UpdateHistory update = AppCore.ApplicationService.GetInstanceOf<UpdateHistory>();
            update.AddDataToHistory(xme);
        }

        #region Private Methods

        /// <summary>
        /// Parse command line parameteres.
        /// </summary>
        /// <param name="xme">The event args containing the parameters.</param>
        private void ParseCommandLine(CommandLineParametersXME xme)
        {
            // Parse the parameters.
            for (int i = 0; i < xme.CommandLineParameters.Length; i++)
            {
                string parameter = xme.CommandLineParameters[i];
                switch (parameter.ToLowerInvariant())
                {
                    case "-historychanged":

                        string sType = (i + 1) < xme.CommandLineParameters.Length ? xme.CommandLineParameters[i + 1] : string.Empty;
                        int type;
                        // A missing or non-numeric type parses to 0 and is still cast to HistoryCategory.
                        int.TryParse(sType, out type);
                        // History change notifications always carry an empty id.
                        HistoryChangedEventArgs args = new HistoryChangedEventArgs
                        {
                            Type = (PELVOVANCareToolkit.APIs.HistoryCategory)type,
                            Id = string.Empty,
                        };
                        UpdateHistory update = AppCore.ApplicationService.GetInstanceOf<UpdateHistory>();
                        update.OnHistoryChanged(args);
                        break;
                    //Some internal transaction when internet is disconnected and NA data cannot be sent.
                    case "-historydelete":
                        string sType2 = (i + 1) < xme.CommandLineParameters.Length ? xme.CommandLineParameters[i + 1] : string.Empty;
                        int type2;
                        string id2;
                        // The type and id arguments are optional; when absent the delete request
                        // carries type 0 and an empty id.
                        if ((i + 2) < xme.CommandLineParameters.Length)
                            id2 = xme.CommandLineParameters[i + 2];  //Driver ID fixed and SW RecID
                        else id2 = string.Empty;    //Record ID

                        int.TryParse(sType2, out type2);
                        HistoryChangedEventArgs args2 = new HistoryChangedEventArgs
                        {
                            Type = (PELVOVANCareToolkit.APIs.HistoryCategory)type2,
                            Id = id2,
                        };
                        UpdateHistory update2 = AppCore.ApplicationService.GetInstanceOf<UpdateHistory>();
                        update2.DeleteDataFromHistoryCollection(args2);
                        break;

                    // Unknown parameters, including the values consumed above, are skipped; the
                    // loop does not advance past them.
                    default:
                        continue;
                }
            }
        }
        #endregion
    }
}
