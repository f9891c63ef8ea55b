/*
 * Declares the two driver callback signatures and the contract of an audio provider.
 * AudioProviderEventHandler passes the provider and an optional parameter;
 * AudioProviderConfigEventHandler passes a request command and optional bytes. IAudioProvider
 * exposes connection lifecycle events, address settings, Connect with a cancellation token, and
 * Load.
 */
using System.Collections.Generic;
using System.Threading;
using Lanrorel.Driver.Packages;

namespace Lanrorel.Driver
{

    public delegate void AudioProviderEventHandler(Interfaces.IAudioProvider provider, object parameter = null);
    public delegate void AudioProviderConfigEventHandler(Enumeradores.MCRequestCommands request, List<byte> data = null);
}

namespace Lanrorel.Driver.Interfaces
{

    public interface IAudioProvider
    {

        event AudioProviderEventHandler OnConnected;
        event AudioProviderEventHandler OnDisconnected;
        event AudioProviderEventHandler OnReconnect;
        event AudioProviderEventHandler OnLostConnection;
        event AudioProviderEventHandler OnCantConnect;
        event AudioProviderConfigEventHandler OnResponseRequest;
        event AudioProviderEventHandler OnTimeOut;
        event MessageEventHandler OnMessage;
        event MG4C.RequestProviderDelegate RequestProvider;

        string IP { get; }
        int Port { get; }
        string Mask { get; }
        string Gateway { get; }
        string Mac { get; }
        short TimeTriesReconnect { get; }
        bool Active { get; }

        void Connect(string ip, int port, CancellationToken token, int timeToTryReconnect = 5);

        void Load(string ip, int port, string mask, string gateway, string mac);

        /// <summary>
        /// The listener's OnRequestConfig uses the same command-plus-bytes signature as
        /// OnResponseRequest.
        /// </summary>
        void RegisterMGRequestListener(IProviderConfig provider);

    }
}
