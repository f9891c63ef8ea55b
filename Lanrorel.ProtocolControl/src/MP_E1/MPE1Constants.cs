/*
 * Holds the E1 board's firmware start address and length, and Portuguese texts naming E1
 * alignment, multiframe alignment and CRC-4 reception errors.
 */
using System;

namespace Lanrorel.ProtocolControl.MP_E1
{
    public class MPE1Constants
    {
        public const ushort StartAddress = 0x8000;
        public const ushort FirmwareLength = 0xFE00;
        
        public const String PerdaAlinhamentoE1 = "Perda de Alinhamento E1";
        public const String ErroAlinhamentoE1 = "Erro de Alinhamento E1";
        public const String ErroAlinhamentoQuadro = "Erro de Alinhamento Multiquadro";
        public const String ErroRecebimentoCRC = "Erro no recebimento do CRC-4";
    }
}
