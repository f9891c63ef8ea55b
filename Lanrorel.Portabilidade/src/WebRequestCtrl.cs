/*
 * Runs one HTTP GET and returns the first line of the response body, waiting synchronously up to a
 * given time. Exec starts an asynchronous WebClient read and polls a flag that the completion
 * callback sets. The callback stores either the first line or the error details. A request that
 * fails, is cancelled or outlasts the timeout makes Exec return null.
 */
using System;
using System.Net;
using System.IO;
using System.Threading;
using Lanrorel.Utils;

namespace Lanrorel.Portabilidade
{
    /// <summary>
    /// Each Exec call creates a new WebClient and resets the result, so one instance can be reused
    /// for sequential requests but not for overlapping ones.
    /// </summary>
    public class WebRequestCtrl : IDisposable
    {
        #region Vars
        
        Uri _Url;
        WebClient _wbClient;
        ProxyConfig _prx;
        string _Return = null;
        /// <summary>
        /// Written by the completion callback on another thread and polled by Exec.
        /// </summary>
        bool _Done = false;

        #endregion
        #region Error

        public string Error {get; private set;}
        /// <summary>
        /// Holds the inner exception of the failure, which can be null even when Error is set.
        /// </summary>
        public Exception ErrorException{get; private set;}
        #endregion

        #region Ctor
        public WebRequestCtrl(string url, ProxyConfig pr = null)
        {
            _Url = new Uri(url);
            _prx = pr;
            
        }

        public WebRequestCtrl(Uri url, ProxyConfig pr = null)
        {
            _Url = url;
            _prx = pr;
        }
        #endregion

        #region Exec
        public string Exec(int timeout_ms, CancellationTokenSource ct = null)
        {
            
            // Only the scheme, host and path are logged, so query values such as the password
            // built by Url stay out of the log.
            Logger.UError(String.Format("Queuing Req  -- {0}", _Url == null ? null : _Url.GetLeftPart(UriPartial.Path)));
            _wbClient = new WebClient();
            // Caching is disabled so that every lookup reaches the server.
            _wbClient.CachePolicy = new System.Net.Cache.RequestCachePolicy(System.Net.Cache.RequestCacheLevel.NoCacheNoStore);
            _Done = false;
            _Return = null;
            // The proxy is used only when a configuration is supplied and enabled. Otherwise
            // WebClient keeps its default proxy.
            if (_prx != null && _prx.Enable)
            {
                _wbClient.Proxy = _prx.Proxy;
            }
            _wbClient.OpenReadCompleted += _wbClient_OpenReadCompleted;
            // The object itself is passed as user state, and the callback reports back through
            // fields rather than through this state.
            _wbClient.OpenReadAsync(_Url, this);
            DateTime timer = DateTime.Now;
            // The loop ends on timeout, cancellation of ct, or completion. A timeout or
            // cancellation does not abort the request itself; only Cancel does.
            while (( (DateTime.Now - timer).TotalMilliseconds < timeout_ms) && (ct == null || !ct.IsCancellationRequested) && !_Done)
            {
                
                    // A 1 ms sleep keeps the wait from spinning at full CPU.
                    Thread.Sleep(1);
                
            }
            Logger.UError(String.Format("Req return -- {0}", _Return));
            // null unless the callback finished with a stream before the loop ended.
            return _Return;
        }
        #endregion

        public void Cancel()
        {
            if (_wbClient != null && _wbClient.IsBusy)
            {
                _wbClient.CancelAsync();
            }
        }
        #region private callback

        /// <summary>
        /// Sets _Done on every path, including errors and cancellation, so Exec stops waiting as
        /// soon as the request ends.
        /// </summary>
        void _wbClient_OpenReadCompleted(object sender, OpenReadCompletedEventArgs e)
        {
                        if (e.Error != null)
            {
                Logger.UError(String.Format("Req error -- {0}", e.Error.Message));
                ErrorException = e.Error.InnerException;
                Error = e.Error.Message;
            }
            else if (!e.Cancelled)
            {

                Stream fs = e.Result;
                if (fs != null)
                {
                    var sr = new StreamReader(fs);
                    // Only the first line is read. An empty body gives null from ReadLine.
                    string res = sr.ReadLine();
                    fs.Close();
                    _Return = res;
                }
            }

            _Done = true;
        }
        #endregion

        /// <summary>
        /// Cancels any pending request and clears the state, so a late callback cannot change the
        /// result of a new request.
        /// </summary>
        public void Dispose()
        {
            Cancel();
            _Url = null;
            _wbClient = null;
            _prx = null;
            _Return = null;
            _Done = false;
        }
    }
}
