/*
 * Starts the admin service through the shared helper and reports its success.
 */
using System;
using PELVOVANCare.Utilities.VCUtilities;

namespace HistoryBL
{
    public class Utilities
    {
        public Boolean LaunchVCAdmin()
        {
            return VCCommonFunc.Instance.OpenVCAdminServic();
        }

    }
}
