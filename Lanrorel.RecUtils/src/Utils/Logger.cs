/*
 * Writes diagnostic, call, control and ticket logs as text files in the executing assembly's
 * directory, all through static methods with no shared state. Most writers get their stream from
 * OpenLogFile, which renames a file at or over the size limit before appending. It opens the file
 * exclusively, so a concurrent writer gets null and skips its entry. Call logging is gated by
 * CanLog, which looks for a logcfg marker that SaveLogConfig creates or deletes, so
 * SaveLogConfig(true) must run first. Message is gated by the LogLevel app setting instead. Most
 * methods catch and discard exceptions; the ControleHeader and Controle overloads do not.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Reflection;
using System.Configuration;

namespace Lanrorel.Utils
{
    /// <summary>
    /// Static helpers that append to log files next to the executing assembly. Most of them open
    /// the file through OpenLogFile, so it rotates once it reaches 10 MB.
    /// </summary>
    public class Logger
    {
        /// <summary>
        /// Values are implicit and consecutive from Service = 0, so Critical is 8 and Handled is
        /// 20. Error and MessagePortabilidade write the member name through ToString, so renaming a
        /// member changes the log text.
        /// </summary>
        public enum ErrorLevel : int
        {
            Service = 0,
            Driver,
            App,
            Message,
            ChannelMonitor,
            Portabilidade,
            Generic,
            Low,
            Critical,
            High, CRITICAL, ErrorNoExit, Feature,
            Critic, Error, INFORMATION, MEDIUM, level0, Medium, Warning,
            Handled
        }

        /// <summary>
        /// Status and Answered share the values of Redirection and In, so a comparison against them
        /// is the same as one against those members.
        /// </summary>
        public enum CallType : int
        {
            In = 0,
            Out = 1,
            Redirection = 2,
            Status = Redirection,
            Answered = In
        }

        #region Parâmetros
        /// <summary>
        /// Threshold for Message: an entry is written only when the LogLevel setting is at least
        /// this value.
        /// </summary>
        const Int32 Verbose = 2;
        /// <summary>
        /// Two-digit year with milliseconds, used by the call, message and debug entries; Error,
        /// MessagePortabilidade and ControleHeader print DateTime.Now in the current culture's
        /// format instead.
        /// </summary>
        const String DateTimeFormat = "dd/MM/yy HH:mm:ss.fff";
        #endregion

        #region Erro
        /// <summary>
        /// Retorna se o log pode ser gravado.
        /// O diretório do assembly deve apresentar o arquivo logcfg
        /// </summary>
        public static Boolean CanLog()
        {
            try
            {
                // The marker is looked up beside the executing assembly's file, not in the working
                // directory, so it follows the assembly wherever that is loaded from.
                FileInfo info = new FileInfo(Assembly.GetExecutingAssembly().Location);

                var path = info.Directory + "\\logcfg";
                if (!File.Exists(path))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                // Any failure reading the location or checking the file counts as logging
                // disabled.
                return false;
            }
        }

        /// <summary>
        /// Cria o arquivo de configuração de log
        /// </summary>
        /// <param name="enable">Habilita ou desabilita o log</param>
        public static void SaveLogConfig(Boolean enable)
        {
            try
            {
                FileInfo info = new FileInfo(Assembly.GetExecutingAssembly().Location);

                var path = info.Directory + "\\logcfg";
                // Acts only when the file's presence differs from enable, so repeated calls with
                // the same value change nothing but the hidden flag.
                if ((!File.Exists(path)) && (enable == true))
                {
                    // File.Create returns an open stream; disposing it at once releases the
                    // handle, so the attribute call and later writers can reach the file.
                    File.Create(path).Dispose();
                }
                else if ((enable == false) && File.Exists(path))
                {
                    //Remove o arquivo
                    File.Delete(path);
                }

                // Runs after both branches, so enabling when the file already exists still marks
                // it hidden.
                if (File.Exists(path))
                {
                    // Make the file hidden
                    File.SetAttributes(path, File.GetAttributes(path) | FileAttributes.Hidden);
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Appends a blank line, then the timestamp and message, the level name, and the
        /// exception's message, type and stack trace to logFile.log. It does not check CanLog, so
        /// it writes whether or not call logging is enabled.
        /// </summary>
        public static void Error(Exception ex, ErrorLevel errorLevel = ErrorLevel.Generic, String message = "")
        {
            try
            {
                FileInfo info = new FileInfo(Assembly.GetExecutingAssembly().Location);
                var path = info.Directory + "\\logFile.log";

                // OpenLogFile returns null when the file is locked by another writer, because it opens
                // with FileShare.None, and the entry is then dropped.
                FileStream fStream = OpenLogFile(path, 10);

                if (fStream != null)
                {
                    // Disposing the writer also closes the exclusive stream from OpenLogFile, so
                    // the using block is what frees the file for the next caller.
                    StreamWriter sw = new StreamWriter(fStream);
                    using (sw)
                    {
                        sw.WriteLine();

                        // DateTime.Now is formatted by the current culture here, not by
                        // DateTimeFormat.
                        sw.WriteLine(DateTime.Now + " - " + message);

                        //Nivel do erro
                        sw.WriteLine(errorLevel.ToString());

                        //Mostrar Mensagem de Erro
                        sw.WriteLine(ex.Message);

                        //Mostrar tipo do erro ocorrido
                        sw.WriteLine(ex.GetType().ToString());

                        //Mostrar o stack trace e o ponto exato onde ocorreu o erro
                        sw.WriteLine(ex.StackTrace);
                    }
                }
            }
            catch (Exception exxx)
            {
            }
        }
        #endregion
        /// <summary>
        /// Same as the other Error overload with the message before the level, so a caller can give
        /// a message without naming a level.
        /// </summary>
        public static void Error(Exception ex, String message ,ErrorLevel errorLevel = ErrorLevel.Generic)
        {
            Error(ex, errorLevel, message);
        }

        #region Chamada
        /// <summary>
        /// Writes one line to the per-ip call log. op is shown by value: 255 as "--", a value with
        /// bit 0x80 set as its low seven bits plus " - Regra", and anything else as two digits. 240
        /// and 0 select error texts instead.
        /// </summary>
        public static void Call(String ip, CallType callType, String numberToCall = "", Int32 op = 255, Int32 channel = 255, String message = "")
        {
            try
            {
                // Call logging is off unless the logcfg marker exists; see SaveLogConfig.
                if (!CanLog())
                    return;

                message = "";
                var aux = "";
                var opAux = "";                

                // 255 is the parameter's default, so a call without op prints "--".
                if (op == 255)
                {
                    opAux = "--";
                }
                else if ((op & 0x80) != 0 && op != 240)
                {
                    op ^= 0x80;
                    opAux = op.ToString("0");
                    opAux += " - Regra";
                }
                else
                {
                    // Two digits with a leading zero: op 7 prints "07" and op 12 prints "12".
                    opAux = op.ToString("00");
                }


                // 240 (0xF0) keeps its 0x80 bit above, so it reaches the portability-error text.
                if (op == 240)
                {
                    // Checked before the call type, so 240 gives this text for any callType.
                    aux = String.Format("{0} - Canal {1} -> {2}. Erro de inicialização da portabilidade", DateTime.Now.ToString(DateTimeFormat), channel, numberToCall);
                }
                else if (op == 0)
                {
                    // op 0 is checked next, also for any callType.
                    aux = String.Format("{0} - Canal {1} -> {2}. Erro de rede Internet", DateTime.Now.ToString(DateTimeFormat), channel, numberToCall);
                }
                else if (callType == CallType.In)
                {
                    // Only In reaches this text with an ordinary op; for Out or Redirection with
                    // any other op, aux stays empty and an empty line is written.
                    aux = String.Format("{0} - Canal {1} -> {2}. Fidelizado para:{3}", DateTime.Now.ToString(DateTimeFormat), channel, numberToCall, opAux);
                }

                aux += message;

                FileInfo info = new FileInfo(Assembly.GetExecutingAssembly().Location);
                // The ip is part of the file name, so each ip value has its own call log, rotated
                // on its own.
                var path = info.Directory + string.Format("\\callLog {0}.log",ip);
                FileStream fStream = OpenLogFile(path, 10);
                if (fStream != null)
                {
                    using (StreamWriter sw = new StreamWriter(fStream))
                    {
                        sw.WriteLine(aux);
                    }
                }
            }
            catch (Exception exxx)
            {
            }
        }

        /// <summary>
        /// Logs the start of a call as timestamp, channel and number, in the same per-ip file as
        /// Call and gated by CanLog as well.
        /// </summary>
        public static void CallStart(String ip, String numberToCall = "", Int32 channel = 255)
        {
            try
            {
                if (!CanLog())
                    return;

                var aux = "";

                // Example: channel 3 and number "123" give "<timestamp> - Canal 3 -> 123".
                aux = String.Format("{0} - Canal {1} -> {2}", DateTime.Now.ToString(DateTimeFormat), channel, numberToCall);

                FileInfo info = new FileInfo(Assembly.GetExecutingAssembly().Location);
                var path = info.Directory + string.Format("\\callLog {0}.log",ip);
                FileStream fStream = OpenLogFile(path, 10);
                if (fStream != null)
                {
                    using (StreamWriter sw = new StreamWriter(fStream))
                    {
                        sw.WriteLine(aux);
                    }
                }
            }
            catch (Exception exxx)
            {
            }
        }

        /// <summary>
        /// Byte overload that records which GSM index a channel was sent to. An In call leaves aux
        /// empty and writes an empty line.
        /// </summary>
        public static void Call(String ip, byte channel = 255, byte gsm = 255, CallType callType = CallType.Redirection)
        {
            try
            {
                if (!CanLog())
                    return;

                String aux = "";

                // Redirection is the default, so a call that omits callType logs the GSM line.
                if ((callType == CallType.Out) || (callType == CallType.Redirection))
                {
                    aux = String.Format("{0} - Canal {1} -> GSM {2}.", DateTime.Now.ToString(DateTimeFormat), channel, gsm);
                }

                FileInfo info = new FileInfo(Assembly.GetExecutingAssembly().Location);
                var path = info.Directory + string.Format("\\callLog {0}.log",ip);
                FileStream fStream = OpenLogFile(path, 10);
                if (fStream != null)
                {
                    using (StreamWriter sw = new StreamWriter(fStream))
                    {
                        sw.WriteLine(aux);
                    }
                }
            }
            catch (Exception exxx)
            {
            }
        }
        #endregion       

        /// <summary>
        /// Writes to logFile_Portabilidade.log with the Message level name, with no CanLog or
        /// LogLevel gate.
        /// </summary>
        public static void MessagePortabilidade(String message)
        {
            try
            {
                FileInfo info = new FileInfo(Assembly.GetExecutingAssembly().Location);
                var path = info.Directory + string.Format("\\logFile_Portabilidade.log");

                FileStream fStream = OpenLogFile(path, 10);

                if (fStream != null)
                {

                    using (StreamWriter sw = new StreamWriter(fStream))
                        {
                            sw.WriteLine();

                            sw.WriteLine(DateTime.Now);

                            //Nivel do erro
                            sw.WriteLine(ErrorLevel.Message.ToString());

                            //Mostrar Mensagem de Erro
                            sw.WriteLine(message);
                        }
                }
            }
            catch (Exception exxx)
            {
            }
        }

        /// <summary>
        /// Writes only when the LogLevel app setting is a number of at least Verbose. An absent or
        /// empty setting returns quietly, and a value that is not a number makes Convert.ToInt32
        /// throw into the catch, so in both cases nothing is written.
        /// </summary>
        public static void Message(String ip, String message)
        {
            try
            {
                String logLevel = ConfigurationManager.AppSettings["LogLevel"];
                if (String.IsNullOrEmpty(logLevel))
                    return;

                Int32 level = Convert.ToInt32(logLevel);
                // Example: "1" stops here, while "2" or "3" goes on to write.
                if (level < Verbose)
                    return;

                FileInfo info = new FileInfo(Assembly.GetExecutingAssembly().Location);
                var path = info.Directory + string.Format("\\logMessage.log");

                FileStream fStream = OpenLogFile(path, 10);

                if (fStream != null)
                {

                    using (StreamWriter sw = new StreamWriter(fStream))
                    {
                        sw.WriteLine();

                        sw.WriteLine(DateTime.Now.ToString(DateTimeFormat));

                        //Nivel do erro
                        sw.WriteLine(ErrorLevel.Message.ToString());

                        //IP do erro
                        sw.WriteLine(ip);

                        //Mostrar Mensagem de Erro
                        sw.WriteLine(message);
                    }
                }
            }
            catch (Exception exxx)
            {
            }
        }

        /// <summary>
        /// Starts an auto-test control block in logCTRL.log with a blank line, the timestamp, a
        /// heading and the ip; the Controle overloads append lines to the same file.
        /// </summary>
        public static void ControleHeader(String ip, String message = "")
        {
            // There is no try block here or in the Controle overloads, so an exception from the
            // assembly lookup or the writes reaches the caller. A locked file still only skips the
            // entry, because OpenLogFile returns null.
            FileInfo info = new FileInfo(Assembly.GetExecutingAssembly().Location);
            var path = info.Directory + string.Format("\\logCTRL.log");

            FileStream fStream = OpenLogFile(path, 10);
            if (fStream != null)
            {
                using (StreamWriter sw = new StreamWriter(fStream))
                {
                    sw.WriteLine();

                    sw.WriteLine(DateTime.Now);

                    sw.WriteLine("Controle Auto Teste");

                    //IP do erro
                    sw.WriteLine(ip);

                    if (!String.IsNullOrEmpty(message))
                    {
                        sw.WriteLine(message);
                    }
                }
            }
        }
        
        
        /// <summary>
        /// Appends the ip and the message as two lines with no timestamp, so they read as part of
        /// the latest ControleHeader block.
        /// </summary>
        public static void Controle(String ip, String message)
        {
            FileInfo info = new FileInfo(Assembly.GetExecutingAssembly().Location);
            var path = info.Directory + string.Format("\\logCTRL.log");

            FileStream fStream = OpenLogFile(path, 10);
            if (fStream != null)
            {
                using (StreamWriter sw = new StreamWriter(fStream))
                {
                    //IP do erro
                    sw.WriteLine(ip);

                    sw.WriteLine(message);
                    
                }
            }
        }

        /// <summary>
        /// Writes per-channel counters on one line. ID is zero-based and printed plus one.
        /// </summary>
        public static void Controle(String ip, Int64 countOut, Int64 CountIn, Int32 ID, String message = "")
        {
            FileInfo info = new FileInfo(Assembly.GetExecutingAssembly().Location);
            var path = info.Directory + string.Format("\\logCTRL.log");

            FileStream fStream = OpenLogFile(path, 10);
            if (fStream != null)
            {
                using (StreamWriter sw = new StreamWriter(fStream))
                {
                    // Example: ID 0, CountIn 5 and countOut 7 give "Canal 1 - In 5; Out 7;". The
                    // parameters list countOut before CountIn, while the text shows In first.
                    var aux = String.Format("Canal {0} - In {1}; Out {2};", (ID + 1), CountIn, countOut);

                    if (!String.IsNullOrEmpty(message))
                    {
                        // A non-empty message is appended after " - ".
                        aux += " - " + message;
                    }

                    sw.WriteLine(aux);

                }
            }
        }

        /// <summary>
        /// Same as the previous overload, with the group number added to the text.
        /// </summary>
        public static void Controle(String ip, Int64 countOut, Int64 CountIn, Int32 ID, Int32 group, Int32 callsGroup,String message = "")
        {
            FileInfo info = new FileInfo(Assembly.GetExecutingAssembly().Location);
            var path = info.Directory + string.Format("\\logCTRL.log");

            FileStream fStream = OpenLogFile(path, 10);
            if (fStream != null)
            {
                using (StreamWriter sw = new StreamWriter(fStream))
                {
                    // Example: ID 2 and group 1 give "Canal 3; Grupo1 - In ...", with no space
                    // before the group number.
                    var aux = String.Format("Canal {0}; Grupo{1} - In {2}; Out {3};", (ID + 1), group, CountIn, countOut);

                    if (!String.IsNullOrEmpty(message))
                    {
                        aux += " - " + message;
                    }

                    sw.WriteLine(aux);
                    
                }
            }
        }


        /// <summary>
        /// Appends a ticket line to the shared bilhetes.txt through OpenLogFile, so this file
        /// rotates by size.
        /// </summary>
        public static void Bilhete(String bil)
        {
            try
            {
                FileInfo info = new FileInfo(Assembly.GetExecutingAssembly().Location);
                var path = info.Directory + string.Format("\\bilhetes.txt");

                FileStream fStream = OpenLogFile(path, 10);
                if (fStream != null)
                {
                    using (StreamWriter sw = new StreamWriter(fStream))
                    {
                        sw.WriteLine(bil);
                    }
                }
            }
            catch (Exception exxx)
            {
            }
        }

        /// <summary>
        /// Per-ip variant that writes under a Bilhetes subfolder through StreamWriter in append
        /// mode, which creates the file when needed. It does not go through OpenLogFile, so the
        /// file never rotates, and a locked file throws into the catch instead of being skipped.
        /// </summary>
        public static void Bilhete(String ip, String bil)
        {
            try
            {
                var name = String.Format("\\bilhetes_{0}.txt",ip);

                FileInfo info = new FileInfo(Assembly.GetExecutingAssembly().Location);
                var path = info.Directory + "\\Bilhetes" + name;

                var dir = info.Directory + "\\Bilhetes";

                // The folder must exist before StreamWriter opens the path, because StreamWriter
                // does not create directories.
                if(!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }

                using (StreamWriter sw = new StreamWriter(path,true))
                {
                    sw.WriteLine(bil);
                }
            }
            catch (Exception exxx)
            {
            }
        }

        /// <summary>
        /// Same as Bilhete but writes to bilhetes.csv. The line is written as given, so its CSV
        /// layout is up to the caller.
        /// </summary>
        public static void BilheteCSV(String bil)
        {
            try
            {
                FileInfo info = new FileInfo(Assembly.GetExecutingAssembly().Location);
                var path = info.Directory + string.Format("\\bilhetes.csv");

                FileStream fStream = OpenLogFile(path, 10);
                if (fStream != null)
                {
                    using (StreamWriter sw = new StreamWriter(fStream))
                    {
                        sw.WriteLine(bil);
                    }
                }
            }
            catch (Exception exxx)
            {
            }
        }

        /// <summary>
        /// Mirrors the per-ip Bilhete with a .csv name in the same Bilhetes folder, also without
        /// rotation.
        /// </summary>
        public static void BilheteCSV(String ip, String bil)
        {
            try
            {
                var name = String.Format("\\bilhetes_{0}.csv", ip);

                FileInfo info = new FileInfo(Assembly.GetExecutingAssembly().Location);
                var path = info.Directory + "\\Bilhetes" + name;

                var dir = info.Directory + "\\Bilhetes";

                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }

                using (StreamWriter sw = new StreamWriter(path, true))
                {
                    sw.WriteLine(bil);
                }
            }
            catch (Exception exxx)
            {
            }
        }


        /// <summary>
        /// Appends a blank line, the timestamp and the message to debug.log, with no gate.
        /// </summary>
        public static void Debug(String message)
        {
            try
            {
                FileInfo info = new FileInfo(Assembly.GetExecutingAssembly().Location);
                var path = info.Directory + string.Format("\\debug.log");

                FileStream fStream = OpenLogFile(path, 10);
                
                if (fStream != null)
                {
                    using (StreamWriter sw = new StreamWriter(fStream))
                    {
                        sw.WriteLine();

                        sw.WriteLine(DateTime.Now.ToString(DateTimeFormat));

                        sw.WriteLine(message);
                    }
                }
            }
            catch (Exception exxx)
            {
            }
        }

        /// <summary>
        /// Returns a write-only stream positioned at the end of the file, opened with
        /// FileShare.None so only one writer holds it; the caller must dispose it. lenght is the
        /// size limit in megabytes.
        /// </summary>
        public static FileStream OpenLogFile(String path_orig, int lenght = 10)
        {
            try
            {
                // Megabytes to bytes: the default 10 gives 10 * 1048576 = 10485760.
                long limite_soma_bytes = lenght * (1024 * 1024);
                if (!File.Exists(path_orig))
                {
                    return new FileStream(path_orig, FileMode.OpenOrCreate, FileAccess.Write, FileShare.None);
                }

                FileInfo fInfo = new FileInfo(path_orig);
                // At or above the limit, the current file is renamed aside and the Append below
                // starts a new empty file under the original name.
                if (fInfo.Length >= limite_soma_bytes)
                {
                    string dest_name = fInfo.Name;
                    // Only the extension is cut, so "callLog 10.0.0.1.log" becomes "callLog 10.0.0.1"
                    // in the rotated name, and the extension taken is ".log".
                    int indexOf_ = dest_name.LastIndexOf(".");
                    if (indexOf_ != -1)
                        dest_name = dest_name.Remove(indexOf_);

                    // The rotated name is the base name, then the creation time and the current
                    // time as yyyyMMdd_HHmmss in brackets, then the original extension, such as
                    // "debug [<created> - <now>].log" in the same folder.
                    string dst_path = String.Format("{0} [{1} - {2}]{3}", dest_name, fInfo.CreationTime.ToString("yyyyMMdd_HHmmss"), DateTime.Now.ToString("yyyyMMdd_HHmmss"), fInfo.Extension);
                    dst_path = String.Format("{0}\\{1}", fInfo.DirectoryName, dst_path);
                    // If the move fails, for example because another process has the file open,
                    // the catch returns null and the caller skips its entry.
                    File.Move(fInfo.FullName, dst_path);
                }
                // Append creates the file when it is missing, which is the case just after a move.
                return new FileStream(path_orig, FileMode.Append, FileAccess.Write, FileShare.None);
            }
            catch (Exception)
            {
                // null stands for any failure; every caller in this class checks for it and writes
                // nothing.
                return null;
            }
        }


        /// <summary>
        /// Writes only when log_portabilidade.log already exists, so creating that file is what
        /// turns this log on. It is a different file from logFile_Portabilidade.log.
        /// </summary>
        public static void UError(String message)
        {
            try
            {
                FileInfo info = new FileInfo(Assembly.GetExecutingAssembly().Location);
                var path = info.Directory + string.Format("\\log_portabilidade.log");

                if (File.Exists(path))
                {
                    var writer = new StreamWriter(path, true);

                    using (writer)
                    {
                        // The "O" round-trip format gives the full date, the time to 100 ns and
                        // the local offset.
                        writer.WriteLine(String.Format("{0} -- {1}",DateTime.Now.ToString("O"),message));
                    }
                }
            }
            catch (Exception exxx)
            {
            }
        }

        /// <summary>
        /// Appends a timestamped line to login.log with no rotation and no gate. The time has
        /// seconds but no milliseconds.
        /// </summary>
        public static void Login(String message)
        {
            try
            {
                var name = String.Format("\\login.log");

                FileInfo info = new FileInfo(Assembly.GetExecutingAssembly().Location);
                var path = info.Directory + name;

                message = String.Format("{0} -- {1}", DateTime.Now.ToString("dd/MM/yy HH:mm:ss"), message);

                using (StreamWriter sw = new StreamWriter(path, true))
                {
                    sw.WriteLine(message);
                }
            }
            catch (Exception exxx)
            {
            }
        }
    }
}
