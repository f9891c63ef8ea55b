/*
 * Declares three callback signatures that pass a Call on, either alone or with a channel number
 * and an IP string.
 */
namespace Lanrorel.ChannelControl
{
    public class EventsAndDelegates
    {

        public delegate void CallFinalizeDelegate(Call call);
        public delegate void MonitorFinalizeCall(string ip, int channel, Call call);
        public delegate void ChannelFinalizeCall(int channel, Call call);




    }
}
