/*
 * Hosts HistoryVCAdminManager as the service behind the history admin contract.
 */
using PELVOVANCareToolkit.WcfHelper;
using HistoryAPI.CrossProcessCommunication;

namespace HistoryBL
{
    public class HistoryManagerVCAdminHost : AbstractWcfHost<HistoryVCAdminManager, IHistoryVCAdminServiceContract>
    {

    }
}
