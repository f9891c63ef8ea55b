using System.ServiceProcess;

namespace Lanrorel.InterfaceService
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main()
        {
            // Runs until the service stops and must be launched by the Service Control Manager.
            ServiceBase[] ServicesToRun;
            ServicesToRun = new ServiceBase[] 
            { 
                new InterfaceService() 
            };
            ServiceBase.Run(ServicesToRun);
        }
    }
}
