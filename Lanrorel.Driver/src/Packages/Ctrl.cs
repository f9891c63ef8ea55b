/*
 * Holds four per-channel status byte arrays of equal length and a timestamp. The constructor sizes
 * every array to qtChannels, fills each with zeros and backdates Date by the given seconds; for
 * example, 30 puts Date 30 seconds before now.
 */
using System;

namespace Lanrorel.Driver.Packages
{
    public class Ctrl
    {
        public byte[] StatusCTR;
        public byte[] StatusIO;
        public byte[] StatusADC;
        public byte[] StatusDTMF;
        public DateTime Date;

        public Ctrl(int qtChannels, int seconds)
        {
            StatusCTR = new byte[qtChannels];
            StatusIO = new byte[qtChannels];
            StatusADC = new byte[qtChannels];
            StatusDTMF = new byte[qtChannels];
            Date = DateTime.Now.AddSeconds(-seconds);

            for (int i = 0; i < qtChannels; i++)
            {
                StatusCTR[i] = 0;
                StatusIO[i] = 0;
                StatusADC[i] = 0;
                StatusDTMF[i] = 0;
            }
        }
    }
}
