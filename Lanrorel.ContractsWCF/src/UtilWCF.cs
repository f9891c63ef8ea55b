/*
 * Builds ChannelFactory objects for contract T over net.tcp. CreateService targets /Service/driver
 * and CreateServiceSMS targets /Service/sms on the given host and port. Both use transport
 * security and 10-second send and receive timeouts.
 */
using System;
using System.ServiceModel;

namespace Lanrorel.ContractsWCF
{
    public static class UtilWCF<T>
    {
        public static ChannelFactory<T> CreateService( string address, int port )
        {
            var binding = new NetTcpBinding(SecurityMode.Transport)
            {
                SendTimeout = new TimeSpan( 0, 0, 10 ),
                ReceiveTimeout = new TimeSpan( 0, 0, 10)
            };
            

            var endpoint = new EndpointAddress( string.Format("net.tcp://{0}:{1}/Service/driver", address.Trim(), port ));
            return new ChannelFactory<T>( 
                binding,
                endpoint
            );
        }

        public static ChannelFactory<T> CreateServiceSMS(string address, int port)
        {
            var binding = new NetTcpBinding(SecurityMode.Transport)
            {
                SendTimeout = new TimeSpan(0, 0, 10),
                ReceiveTimeout = new TimeSpan(0, 0, 10)
            };


            var endpoint = new EndpointAddress(string.Format("net.tcp://{0}:{1}/Service/sms", address.Trim(), port));
            return new ChannelFactory<T>(
                binding,
                endpoint
            );
        }
    }
}
