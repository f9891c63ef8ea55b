/*
 * Event argument type carrying no data beyond what EventArgs provides.
 */
using System;

namespace Lanrorel.Driver
{
    public class AudioProviderEventArgs : EventArgs { }
}
