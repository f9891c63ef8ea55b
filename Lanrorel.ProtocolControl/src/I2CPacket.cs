/*
 * Base for I2C packets, whose GetData returns the frame bytes to send.
 */
using System;
using System.Collections.Generic;

namespace Lanrorel.ProtocolControl
{
    public abstract class I2CPacket
    {
        public abstract List<Byte> GetData();
    }
}
