// Stand-in for the host application's WCF helper: serves a service over a named pipe on this machine.
using System.ServiceModel;

namespace PELVOVANCareToolkit.WcfHelper
{
    public abstract class AbstractWcfHost<TService, TContract>
    {
        private ServiceHost _host;

        /// <summary>
        /// The named pipe on localhost that is named after the contract.
        /// </summary>
        public static EndpointAddress EndpointAddress()
        {
            return new EndpointAddress("net.pipe://localhost/" + typeof(TContract).Name);
        }

        public void Open()
        {
            _host = new ServiceHost(typeof(TService));
            _host.AddServiceEndpoint(typeof(TContract), new NetNamedPipeBinding(), EndpointAddress().Uri);
            _host.Open();
        }
    }
}
