using System;

namespace Lanrorel.Constants
{
    public class Filtros
    {
        public const String ftFirmware = "Firmware (*.pin)|*.pin";
        public const String ftConfigIC = "Modulo E1 (*.gsm)|*.gsm";
        public const String ftListas = "Lista (*.lst)|*.lst";
        public const String ftImport = "Lista (*.lst;*.txt)|*.lst;*.txt|Todos os arquivos(*.*)|*.*";
        public const String ftConfigE1 = "Configuração E1 (*.mce1)|*.mce1";
        public const String ftDiagFile = "Arquivo de Texto (*.txt)|*.txt";
    }
}
