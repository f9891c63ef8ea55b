namespace Lanrorel.RecUtils
{
    /// <summary>
    /// Define as possíveis ações que devem ser executadas no serviço
    /// </summary>
    public class ServiceControl
    {
        /// <summary>
        /// Reinicia o serviço.
        /// O serviço será parado e iniciado novamente.
        /// </summary>
        public const int RestartService = 1;
        /// <summary>
        /// Para o serviço
        /// </summary>
        public const int StopService = 2;
        /// <summary>
        /// Inicia o serviço
        /// </summary>
        public const int StartService = 3;
        /// <summary>
        /// Somente reseta o hardware
        /// </summary>
        public const int ResetService = 4;
    }
}
