/*
 * Holds one outgoing text message: its destination, its body and its send status. The constructor
 * starts the status at Created, and UpdateStatus sets it later from an integer code.
 */
namespace Lanrorel.ChannelControl
{
    internal class SmsControl
    {
        /// <summary>
        /// UpdateStatus casts raw integers to these values, so the numbers matter. For example, an
        /// argument of 4 gives Sended.
        /// </summary>
        public enum Status
        {
            None = 0,
            Created = 1,
            OnPipe = 2,
            Sending = 3,
            Sended = 4,
            WaitingConfirmation = 5,
            Failure = 6,
            Cancelled = 7,
        }


        public Status SendStatus;

        public string Destiny = "";

        public string Message = "";




        public SmsControl(string dst, string msg)
        {
            Destiny = dst;
            Message = msg;
            SendStatus = Status.Created;
           
        }


        public void UpdateStatus( int st)
        {
            try
            {
                this.SendStatus = (Status)st;
            }
            catch
            {
                this.SendStatus = Status.None;
            }

        }


    }
}
