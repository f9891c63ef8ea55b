/*
 * Pairs a device IP with raw bytes and the MCRequestCommands value that tags them.
 */
using System;
using System.Collections.Generic;
using Lanrorel.Driver.Enumeradores;

namespace Lanrorel.ContractsWCF
{
    public class DataStruct
    {
        public string Ip;
        public List<Byte> Data;
        public MCRequestCommands Identifier;
    }
}
