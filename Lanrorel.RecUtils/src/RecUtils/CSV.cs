/*
 * Reads and writes delimited text files as lists of string arrays, one array per line, checked
 * against a fixed column count. Read loads every line before splitting any of them. It keeps only
 * lines with exactly the expected number of fields and reports the others through the two events,
 * so subscribers must attach before calling Read. Write pads or truncates each row to the column
 * count and replaces the target file. Neither method lets an exception out: a failure comes back
 * as an empty list or false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Lanrorel.RecUtils
{
    public class CSV
    {
        /// <summary>
        /// Raised with the raw line when it has fewer fields than expected; that line is left out
        /// of the result.
        /// </summary>
        public event FindIncompletDelegate OnFindIncomplet;
        /// <summary>
        /// Raised with the raw line when it has more fields than expected; that line is also left
        /// out.
        /// </summary>
        public event FindUnMatchDelegate OnFindUnMatch;

        public List<String[]> Read(String path, Int32 numberofColumms, Char sep = ';')
        {
            try
            {
                List<String> lst = new List<String>();
                using (StreamReader sr = new StreamReader(path))
                {
                    String line = "";
                    while ((line = sr.ReadLine()) != null)
                    {
                        lst.Add(line);
                    }
                }

                List<String[]> retData = new List<String[]>();
                foreach (var t in lst)
                {
                    // Split does no quoting, so a separator inside a value adds a field, and a
                    // trailing separator adds an empty one. With 3 columns, "a;b;c;" splits into 4
                    // fields and raises OnFindUnMatch. An empty line gives 1 field.
                    String[] el = t.Split(sep);
                    if (el.Length < numberofColumms)
                    {
                        if (OnFindIncomplet != null)
                            OnFindIncomplet(t);
                        continue;
                    }
                    else if (el.Length > numberofColumms)
                    {
                        if (OnFindUnMatch != null)
                            OnFindUnMatch(t);
                        continue;
                    }
                    retData.Add(el);
                }
                return retData;
            }
            catch (Exception ex)
            {
                // A missing file or a handler that throws gives an empty list, the same as an
                // empty file, and any rows already parsed are lost.
                return new List<String[]>();
            }
        }
        /// <summary>
        /// Each row is written with exactly numberofColumms fields. Missing fields become empty,
        /// and fields beyond the count are dropped. Example: 3 columns and {"a"} gives "a;;".
        /// Returns false when the file could not be written.
        /// </summary>
        public bool Write(String path, List<String[]> list, Int32 numberofColumms, Char sep = ';')
        {
            try
            {
                List<String> data = new List<String>();
                foreach (var line in list)
                {
                    String[] s = line.ToArray();
                    String aux = "";
                    for (Int32 i = 0; i < numberofColumms; i++)
                    {
                        if (i < line.Length)
                        {
                            aux += s[i];
                        }
                        if (((i + 1) < numberofColumms))
                        {
                            aux += sep;
                        }
                    }
                    data.Add(aux);
                }

                // This overwrites any existing file.
                using (StreamWriter writer = new StreamWriter(path))
                    foreach (var write in data)
                        writer.WriteLine(write);
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        public delegate void FindIncompletDelegate(String entryFound);
        public delegate void FindUnMatchDelegate(String entryFound);
    }
}
