using Lanrorel.ChannelControl;
using Lanrorel.Driver;
using Lanrorel.Driver.Enumeradores;
using Lanrorel.Driver.Interfaces;
using Lanrorel.Utils;
using System.ServiceModel;

namespace Lanrorel.ContractsWCF
{
    /// <summary>
    /// Stub service: ids come from an in-memory counter, so they restart at zero for each instance
    /// and nothing is sent.
    /// </summary>
    public class ServiceSMSWCF : IServiceSMS
    {
        private uint _countMessage = 0;
        public uint SendMessage(string number, string message)
        {
            // Post-increment returns the value before the bump, so the first message gets id 0 and
            // the counter then reads 1.
            return _countMessage++;
        }

        public uint GetMessageStatus(uint id)
        {
            // Reports 1 for any id already handed out, that is below the counter.
            return id < _countMessage ? 1u : 0;
        }
    }
}
