/*
 * Runs as a Windows service that hosts two WCF net.tcp services on localhost: an IServiceWCF
 * endpoint backed by one shared ServiceWCF object, and an IServiceSMS endpoint whose ServiceSMSWCF
 * objects WCF creates itself. OnStart reads both ports from app settings, opens the hosts, then
 * calls StartUp on the main service through a client channel on a background task. Pause and stop
 * close both hosts, continue reopens them, and custom command 1 closes, reopens and calls StartUp
 * again. The hosts are rebuilt on each open, while _service lives for the whole process.
 */
using System;
using System.ServiceProcess;
using System.ServiceModel;
using System.ServiceModel.Description;
using Lanrorel.ContractsWCF;
using Lanrorel.Utils;
using System.Threading;
using System.Threading.Tasks;
using System.Configuration;


namespace Lanrorel.InterfaceService
{
    public class InterfaceService :  System.ServiceProcess.ServiceBase
    {
        ServiceHost _host = null;
        ServiceHost _hostSMS = null;
        /// <summary>
        /// The host is given this one object, so every client call reaches it, and its state
        /// survives pause, continue and custom-command reopens.
        /// </summary>
        ServiceWCF _service = new ServiceWCF();
        private System.ComponentModel.IContainer components;

        public InterfaceService()
        {
            InitializeComponent();
        }
        /// <summary>
        /// These defaults stay in use when the Port or PortSMS setting is missing or not an
        /// integer.
        /// </summary>
        public int _portToConnect = 5002;
        public int _portSMS = 5004;

        protected override void OnStart(string[] args)
        {
            int tmpValue = 0;
            // TryParse sets tmpValue to 0 on failure, but the field is only assigned inside the
            // if, so a value like "abc" keeps 5002.
            if (int.TryParse(ConfigurationManager.AppSettings["Port"], out tmpValue))
            {
                _portToConnect = tmpValue;
            }
            if (int.TryParse(ConfigurationManager.AppSettings["PortSMS"], out tmpValue))
            {
                _portSMS = tmpValue;
            }
            OpenHost();
            // StartUpService must run after OpenHost because it connects as a client to the
            // endpoint that was just opened.
            StartUpService();
        }

        /// <summary>
        /// A closed ServiceHost cannot be opened again, so every open builds new hosts around the
        /// same ServiceWCF, whose devices and settings carry over. IServiceSMS takes its own port.
        /// </summary>
        private void OpenHost()
        {
            var ipAdd = new Uri(string.Format("net.tcp://localhost:{0}/Service", _portToConnect));

            NetTcpBinding tmpNetTcp = new NetTcpBinding(SecurityMode.Transport);
            // MaxConnections of 1, together with the throttle limits of 1 below, allows one client
            // session and one call at a time.
            tmpNetTcp.MaxConnections = 1;
            // Ten-day send and receive timeouts keep a long idle session from timing out.
            tmpNetTcp.SendTimeout = new TimeSpan(10, 0, 0, 0);
            tmpNetTcp.ReceiveTimeout = new TimeSpan(10, 0, 0, 0);

            _host = new ServiceHost(_service, ipAdd);
            _host.AddServiceEndpoint(typeof(Lanrorel.ContractsWCF.IServiceWCF), tmpNetTcp, "driver");

            // A throttle found here, such as one from configuration, is removed and replaced
            // rather than edited, so the limits of 1 apply in either case.
            ServiceThrottlingBehavior stb = _host.Description.Behaviors.Find<ServiceThrottlingBehavior>();
            if (stb == null)
            {
                stb = new ServiceThrottlingBehavior();
                stb.MaxConcurrentCalls = 1;
                stb.MaxConcurrentSessions = 1;
                stb.MaxConcurrentInstances = 1;
                _host.Description.Behaviors.Add(stb);
            }
            else
            {
                if (_host.Description.Behaviors.Remove(stb))
                {
                    stb = new ServiceThrottlingBehavior();
                    stb.MaxConcurrentCalls = 1;
                    stb.MaxConcurrentSessions = 1;
                    stb.MaxConcurrentInstances = 1;
                    _host.Description.Behaviors.Add(stb);
                }
            }
            ServiceDebugBehavior serviceDebugBehavior = _host.Description.Behaviors.Find<ServiceDebugBehavior>();
            if (serviceDebugBehavior == null)
            {
                serviceDebugBehavior = new ServiceDebugBehavior();
                // Clients receive the exception details inside the faults they get back.
                serviceDebugBehavior.IncludeExceptionDetailInFaults = true;
                _host.Description.Behaviors.Add(serviceDebugBehavior);
            }
            else
            {
                serviceDebugBehavior.IncludeExceptionDetailInFaults = true;
            }
            _host.Open();

            // Passing a type rather than an instance lets WCF create ServiceSMSWCF objects under
            // its own instancing rules.
            _hostSMS = new ServiceHost(typeof(ServiceSMSWCF), new Uri(string.Format("net.tcp://localhost:{0}/Service", _portSMS)));
            _hostSMS.AddServiceEndpoint(typeof(IServiceSMS), new NetTcpBinding(SecurityMode.Transport), "sms");
            _hostSMS.Open();
        }

        private void StartUpService()
        {
            // This blocks the caller for 1.5 seconds before the StartUp call is queued.
            Thread.Sleep(1500);
            //le avisamos al WS que ya puede avisar del inicio de sesion
            Task.Factory.StartNew(() =>
            {
                try
                {
                    // This runs on a pool thread, so OnStart returns without waiting, and a
                    // failure here is only logged.
                    ChannelFactory<IServiceWCF>
                        factory = UtilWCF<IServiceWCF>.CreateService("localhost", _portToConnect);

                    IServiceWCF server = factory.CreateChannel();

                        server.StartUp();
                        // The factory is closed one second after StartUp returns.
                        Thread.Sleep(1000);
                        factory.Close();

                }
                catch (Exception ex)
                {
                    Lanrorel.Utils.Logger.Error(ex, Logger.ErrorLevel.High, "");
                }
            });
        }
        protected override void OnPause()
        {
            try
            {
                if (_host != null)
                {
                    // _hostSMS is closed only when _host is Opened, because OpenHost opens the two
                    // hosts together.
                    if (_host.State == CommunicationState.Opened)
                    {
                        _host.Close();
                        _hostSMS.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                Lanrorel.Utils.Logger.Error(ex, Logger.ErrorLevel.High, "");
            }
        }

        protected override void OnContinue()
        {
            try
            {
                if (_host != null)
                {
                    // A host in any other state, such as Faulted or Opened, is left as it is.
                    if (_host.State == CommunicationState.Closed || _host.State == CommunicationState.Created)
                    {
                        OpenHost();
                    }
                }
            }
            catch (Exception ex)
            {
                Lanrorel.Utils.Logger.Error(ex, Logger.ErrorLevel.High, "");
            }
        }

        protected override void OnCustomCommand(Int32 command)
        {
            // Every custom command value other than 1 is ignored.
            if (command != 1)
                return;

            _host.Close();
            _hostSMS.Close();
            // A short pause separates closing the hosts from reopening them on the same ports.
            Thread.Sleep(250);
            OpenHost();

            ChannelFactory<IServiceWCF>
       factory = UtilWCF<IServiceWCF>.CreateService("localhost", _portToConnect);

            IServiceWCF server = factory.CreateChannel();

            try
            {
                // Unlike the call in StartUpService, this StartUp runs synchronously, so the
                // command handler waits for it to finish.
                server.StartUp();
                Thread.Sleep(1000);
                factory.Close();
            }
            catch (Exception ex)
            {
                Lanrorel.Utils.Logger.Error(ex, Logger.ErrorLevel.High, "");
            }
        }

        protected override void OnStop()
        {
            try
            {
                if (_host != null)
                {
                    if (_host.State == CommunicationState.Opened)
                    {
                        _host.Close();
                        _hostSMS.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                Lanrorel.Utils.Logger.Error(ex, Logger.ErrorLevel.High, "");
            }
        }
        /// <summary>
        /// Only the components container is disposed here, while the hosts are closed in OnStop and
        /// OnPause.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Setting CanPauseAndContinue is what makes the service control manager deliver OnPause
        /// and OnContinue.
        /// </summary>
        private void InitializeComponent()
        {
            this.ServiceName = "Lanrorel Service";
            this.CanPauseAndContinue = true;
        }
    }
}
