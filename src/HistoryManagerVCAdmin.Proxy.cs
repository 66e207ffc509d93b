/*
 * Connects to the history admin service over a named pipe at the address given by the host class,
 * and forwards GetRescueList to it. WaitForVCAdminEvent builds and opens the client, retrying
 * until the service answers.
 */
using System;
using System.ServiceModel;
using HistoryAPI.CrossProcessCommunication;
using PELVOVANCareToolkit.WcfHelper;
using System.Threading;
using PELVOVANCareToolkit.App;
using System.Windows;
using System.Windows.Threading;
using PELVOVANCareToolkit.PubSub;

namespace HistoryBL
{
    public class HistoryManagerVCAdminProxy : ClientBase<IHistoryVCAdminServiceContract>, IHistoryVCAdminServiceContract
    {
        /// <summary>
        /// Maximum timeouts keep sends and receives on this pipe from ever timing out.
        /// </summary>
        public HistoryManagerVCAdminProxy()
            : base(new NetNamedPipeBinding
            {
                ReceiveTimeout = TimeSpan.MaxValue,
                SendTimeout = TimeSpan.MaxValue
            },
            HistoryManagerVCAdminHost.EndpointAddress())
        { }

        public string GetRescueList()
        {
            return Channel.GetRescueList();
        }


        public static bool WaitForVCAdminEvent(ref HistoryManagerVCAdminProxy instance)
        {
            bool retValue = false;
            int i = 0;
            instance = new HistoryManagerVCAdminProxy();
            for (i = 0; i < 50; ++i)
            {
                try
                {
                    instance.Open();
                }
                catch
                {
                    // A channel whose Open failed is aborted and replaced by a new proxy, then the
                    // next attempt waits 500 ms, so up to 50 attempts span roughly 25 seconds.
                    instance.Abort();
                    instance = new HistoryManagerVCAdminProxy();
                    Thread.Sleep(500);
                    continue;
                }
                break;
            }

            // i reaches 50 only when every attempt failed; the caller then holds a new, unopened
            // proxy.
            if (i != 50)
                    retValue = true;
            return retValue;
        }
    
    }
}
