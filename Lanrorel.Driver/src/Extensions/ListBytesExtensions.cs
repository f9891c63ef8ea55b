/*
 * Turns lists of digit codes into text and counts marked runs in them. Both string methods map 10
 * to "0", 11 to "*" and 12 to "#", and write any other value as its decimal number. The log form
 * shows 13, 14 and 15 as "<", "+" and ">", while the plain form drops them. A null list gives an
 * empty string or a count of zero.
 */
using System;
using System.Collections.Generic;

namespace Lanrorel.Driver.Extensions
{
    public static class ListBytesExtensions
    {
        public static string DtmfToString(this List<byte> list)
        {
            string dataStr = string.Empty;
            if (list == null) return dataStr;
            foreach (var d in list)
            {
                switch (d)
                {
                    case 10:
                        dataStr += "0";
                        break;
                    case 11:
                        dataStr += "*";
                        break;
                    case 12:
                        dataStr += "#";
                        break;
                    case 13:
                        break;
                    case 14:
                        break;
                    case 15:
                        break;
                    default:
                        // Values 0 to 9 append one digit, and larger values are not filtered, so
                        // 20 appends "20". For example, {1, 10, 13, 11} gives "10*".
                        dataStr += Convert.ToInt32(d);
                        break;
                }
            }
            return dataStr;
        }

        public static string DtmfToLog(this List<byte> list)
        {
            var dataStr = string.Empty;
            if (list == null) return dataStr;
            foreach (var d in list)
            {
                switch (d)
                {
                    case 10:
                        dataStr += "0";
                        break;
                    case 11:
                        dataStr += "*";
                        break;
                    case 12:
                        dataStr += "#";
                        break;
                    case 13:
                        dataStr += "<";
                        break;
                    case 14:
                        dataStr += "+";
                        break;
                    case 15:
                        dataStr += ">";
                        break;
                    default:
                        dataStr += Convert.ToInt32(d).ToString("D");
                        break;
                }
            }
            return dataStr;
        }

        /// <summary>
        /// Counts runs that open at a firstByte or lastByte and close at the next lastByte at or
        /// after it. With the defaults, {13, 5, 15, 15} counts 2: index 0 to index 2, then index 3
        /// alone.
        /// </summary>
        public static int CountBina(this List<byte> list, int firstByte = 13, int lastByte = 15)
        {
            var foundInt = 0;
            var last = -1;

            if (list != null)
            {
                while (list.Count - last > 0)
                {
                    // The search starts at last + 1, so the first search examines index 0. The loop
                    // condition keeps last below Count, so the start index never passes Count.
                    last = list.FindIndex(last + 1, x => x == firstByte || x == lastByte);
                    if (last == -1) break;
                    // The search starts at the opener itself, so an opener that is a lastByte
                    // closes its own run.
                    last = list.FindIndex(last, x => x == lastByte);
                    // An opener with no later lastByte stops the count without adding to it.
                    if (last <= -1) break;
                    foundInt++;
                }
            }

            return foundInt;
        }
    }
}
