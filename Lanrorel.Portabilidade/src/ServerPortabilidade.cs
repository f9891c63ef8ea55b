/*
 * Maps the text answers of several number-lookup services to byte codes, and builds the lookup URL
 * for whichever service is selected. A ServerPortabilidade instance holds the selection
 * (_chosenServer) plus settings for landlines, a fixed landline code, custom and local URLs and a
 * proxy. Url picks the request address. GetDictionaryEntry and GetDictionaryEntryParsed turn a
 * reply string into a code using the table for the same selection, so both depend on the selection
 * made before the call. GetServer converts a loose configuration value into the enum, and
 * ProxyConfig turns proxy settings into a WebProxy.
 */
using System;
using System.Linq;
using Lanrorel.Utils;
using Lanrorel.Security;

using System.Collections.Generic;

namespace Lanrorel.Portabilidade
{

    #region Proxy Config

    /// <summary>
    /// Proxy settings. Proxy is rebuilt from these fields on every read, so later changes to Host,
    /// Port or credentials take effect on the next access.
    /// </summary>
    public class ProxyConfig
    {
        public bool Enable;
        public string Host = "";
        public int Port = -1;
        public string User = "";
        public string Password = "";
        /// <summary>
        /// A value with a colon and no "http" is split into host and port, so "proxy:8080" gives
        /// Host "proxy" and Port 8080. Any other value, including a full http address, goes whole
        /// into Host with Port -1. A non-numeric part after the colon makes Convert.ToInt32 throw.
        /// </summary>
        public string Address { set { if (value .Contains(":") && !value.Contains("http"))
        {
            string[] splt = value.Split(':');
            Host = splt[0];
            Port = Convert.ToInt32(splt[1]);
        }
else
        {
        Host = value;
        Port = -1; } } }

        #region Proxy
        /// <summary>
        /// Each read returns a new WebProxy instance.
        /// </summary>
        public System.Net.WebProxy Proxy  
        {
            get
            {
                return GetProxy();
            }
        }

        private System.Net.WebProxy GetProxy()
        {
            System.Net.WebProxy prx;
            // -1 is the "no port" marker set by Address, so the host string is passed alone to the
            // WebProxy constructor.
            if (Port != -1)
                prx = new System.Net.WebProxy(Host, Port);
            else
                prx = new System.Net.WebProxy(Host); 
            prx.UseDefaultCredentials = false;
            // With bypass off, local addresses are also sent through the proxy.
            prx.BypassProxyOnLocal = false;
            // Credentials are attached only when a user name is set, and Password is paired with
            // it as given.
            if (User != "")
            {
                prx.Credentials = new System.Net.NetworkCredential(User, Password);
            }
            return prx;

        }
        #endregion
    }
    #endregion
    #region PortabilidadeReturn

    /// <summary>
    /// Result of GetDictionaryEntryParsed: the input before upper-casing, whether it was treated as
    /// a landline, and the mapped code.
    /// </summary>
    [Serializable]
    public class PortabilidadeReturn
    {
        public bool IsLandline;
        public string Original = "";
        /// <summary>
        /// -1 means no code was assigned, which GetDictionaryEntryParsed can return for a landline
        /// when landlines are disallowed or the tail is not numeric.
        /// </summary>
        public int DicionaryEntry = -1;
        public int Replaced = -1;


    }

    #endregion

    #region Server Portabilidade

    [Serializable]
    public class ServerPortabilidade
    {

        private bool UseCustomDictionary;
        private bool AllowFixe;
        /// <summary>
        /// 0 means "derive the code from the last two digits". Any other value is returned for
        /// every landline. It is set from a byte, so it stays in 0–255.
        /// </summary>
        private int OpFixo;
        /// <summary>
        /// Stored and returned only by SetTimeOut and GetTimeOut. Url takes its own timed_out
        /// argument instead of reading this field.
        /// </summary>
        private bool TimedOut = false;
        private Dictionary<string, byte> _customDictionary;

        #region ChosenServer enum
        [Serializable]
        public enum ChosenServer
        {
            Vertele = 0,
            Vertele_local = 1,
            Telein = 2,
            Magnus = 3,
            Custom = 4,
            // sem licença: as duas opções do cliente (Vertele e Vertele(Local))
            Normal = Vertele,
            /// <summary>
            /// The aliases share values with Vertele and Vertele_local, so every switch on the enum
            /// treats them identically.
            /// </summary>
            Combined = Vertele_local
        }
        #endregion

        #region GetServer(object)
        /// <summary>
        /// Converts a stored setting, either an int or a name, to a ChosenServer, and falls back to
        /// Vertele when nothing matches.
        /// </summary>
        public static ChosenServer GetServer(object obj)
        {
            try
            {
                // Matching uses object.Equals, so a boxed int matches only an int of the same
                // value: 0L or (byte)0 would not match. String names match only in the exact
                // spellings listed here.
                var _vertele_list = new List<object> { 0, "pinaculo", "PINACULO", "Pinaculo", "pináculo", "PINÁCULO", "Pináculo", "Vertele", "vertele", "VERTELE" };
                var _vertele_ls_list = new List<object> { 1, "vertele_local", "Vertele(Local)", "Vertele(Service)" };
                var _telein_list = new List<object> { 2, "telein", "TELEIN", "Telein" };
                var _magnus_list = new List<object> { 3, "magnus", "MAGNUS", "Magnus" };
                var _custom_list = new List<object> { 4, "custom", "CUSTOM", "Custom" };

                // Lists are checked in order and the first match wins.
                if (_vertele_list.Any(t => t.Equals(obj)))
                    return ChosenServer.Vertele;
                if (_vertele_ls_list.Any(t => t.Equals(obj)))
                    return ChosenServer.Vertele_local;
                if (_telein_list.Any(t => t.Equals(obj)))
                    return ChosenServer.Telein;
                if (_magnus_list.Any(t => t.Equals(obj)))
                    return ChosenServer.Magnus;
                if (_custom_list.Any(t => t.Equals(obj)))
                    return ChosenServer.Custom;

                // Null or unknown values also give Vertele, because Equals against null is false
                // for every entry.
                return ChosenServer.Vertele;
            }
            catch(Exception er)
            {
                Logger.Error(er, Logger.ErrorLevel.Critical, "");
                return ChosenServer.Vertele;
            }
            
        }
        #endregion

        #region GetServerChoose()
        public ChosenServer GetServerChoose()
        {
            return _chosenServer;
        }
        #endregion

        #region SetServerChoose(ChosenServer)
        public void SetServerChoose(ChosenServer choise)
        {
            _chosenServer = choise;
        }
        #endregion


        private string CustomURL = "";
        private string CustomName = "";
        private string LocalServiceURL = "";
        private ProxyConfig _proxyConfig = new ProxyConfig();
        private ChosenServer _chosenServer = ChosenServer.Vertele;
        
        /// <summary>
        /// Every other setting keeps its field default until its setter is called: no landlines,
        /// fixed code 0, empty URLs and a disabled proxy.
        /// </summary>
        public ServerPortabilidade(ChosenServer chosen)
        {
            _chosenServer = chosen;
        }

        #region get_customname()
        public string GetCustomName()
        {
            return CustomName;
        }
        #endregion

        #region set/get AllowFixe
        public bool GetAllowFixe()
        {
            return AllowFixe;
        }

        public void SetAllowFixe(bool fixe)
        {
            AllowFixe = fixe;
        }
        #endregion

        #region Get/Set Fixa Operadora
        /// <summary>
        /// The cast cannot lose data in practice, since SetOPFixe is the only writer and accepts a
        /// byte.
        /// </summary>
        public byte GetOPFixe()
        {
            return (byte)OpFixo;
        }

        public void SetOPFixe(byte op)
        {
            OpFixo = op;
        }
        #endregion

        #region Set/Get LocalServiceURL
        public void SetLocalServiceURL(string URL)
        {
            LocalServiceURL = URL;
        }
        public string GetLocalServiceURL()
        {
            return LocalServiceURL;
        }
        #endregion

        #region SetCustomURL(string, string)
        public void SetCustomURL(string name, string URL)
        {
            CustomName = name;
            CustomURL = URL;
        }

        /// <summary>
        /// Fills the {$num}, {$pass} and {$user} placeholders of the custom URL. For example,
        /// "…?n={$num}&amp;k={$pass}" with num "119" and pass "" gives "…?n=119&amp;k={$pass}",
        /// because an empty pass or user leaves its placeholder in the text.
        /// </summary>
        public string GetParsedCustomURL(string num, string pass = "", string user = "")
        {
            if (string.IsNullOrEmpty(CustomURL))
                return "";

            string ret = CustomURL;

            if (ret.Contains("{$num}"))
                ret = ret.Replace("{$num}", num);

            if (ret.Contains("{$pass}") && pass != "")
                ret = ret.Replace("{$pass}", pass);

            if (ret.Contains("{$user}") && user != "")
                ret = ret.Replace("{$user}", user);


            return ret;
        }

        public string GetCustomURL()
        {
            return CustomURL;
        }
        #endregion

        #region Url(string, string, string)
        /// <summary>
        /// Builds every candidate URI from the escaped values and returns the one that matches
        /// _chosenServer.
        /// </summary>
        public Uri Url(string numero = "", string password = "", string user = "", bool timed_out = false)
        {
            // Values are percent-escaped before they are formatted into query strings, so
            // characters like '&' or spaces cannot split the query. Null becomes "".
            numero   = EscapeQueryValue(numero);
            password = EscapeQueryValue(password);
            user     = EscapeQueryValue(user);
            // All candidates are constructed even though only one is returned. A bad format string
            // here would throw before the switch runs.
            var magnusUri     = new Uri(string.Format("http://magnusbilling.com/portabilidade/consulta_numero.php?user={0}&pass={1}&seache_number=55{2}", user, password, numero));
            var telein1Uri    = new Uri(string.Format("http://consultanumero1.telein.com.br/sistema/consulta_numero.php?chave={0}&numero={1}&socsp", password, numero));
            var telein2Uri    = new Uri(string.Format("http://consultanumero2.telein.com.br/sistema/consulta_numero.php?chave={0}&numero={1}&socsp", password, numero));
            var telein3Uri    = new Uri(string.Format("http://consultanumero3.telein.com.br/sistema/consulta_numero.php?chave={0}&numero={1}&socsp", password, numero));
            
            var pinaculoOUri  = new Uri(string.Format("http://rotaz.pinaculo.com.br:8080/rotaz/consulta?equip={0}&numero={1}", password, numero));
            var pinaculoUri   = new Uri(string.Format("http://rotaz.pinaculo.com.br:8080/rotaz/consulta?equip={0}&pw={1}&numero={2}", user, password, numero));
            var verteleOUri   = new Uri(string.Format("http://vertele.com.br:8080/rotaz/consulta?equip={0}&pw={1}&numero={2}", user, password, numero));

            var verteleUri    = new Uri(string.Format("http://vertele.com.br:8080/vertele/consulta?equip={0}&pw={1}&numero={2}", user, password, numero));
            var _verteleUri   = new Uri(string.Format("http://vertele.com.br:8080/rotaz/consulta?equip={0}&pw={1}&numero={2}&info=1", user, password, numero));
            var _upVerteleUri = new Uri(string.Format("http://euve256497.serverprofi24.com:8000/rotaz/consulta?equip={0}&pw={1}&numero={2}&info=1", user, password, numero));

            // Receives the already-escaped values, so custom URLs get the same escaping as the
            // built-in ones.
            string bCustomUrl = GetParsedCustomURL(numero, password, user);

         
            switch (_chosenServer)
            {
                case ChosenServer.Magnus:   return magnusUri; 
              case ChosenServer.Telein:   return telein2Uri;
                // timed_out chooses between two hosts for the same query, letting a caller retry
                // against the second one after a failed request.
                case ChosenServer.Vertele: return (!timed_out ? (_verteleUri) : (_upVerteleUri)); 
                // An empty custom URL drops out of the switch to the final return, and a
                // non-absolute custom URL makes the Uri constructor throw.
                case ChosenServer.Custom:
                    if (!string.IsNullOrEmpty(bCustomUrl))
                        return new Uri(bCustomUrl);
                    break;
                // Vertele_local (and its alias Combined) also land here.
                default : return _verteleUri;
            }
            return _verteleUri;
        }

        /// <summary>
        /// Null and empty both give "", so string.Format never inserts the word null.
        /// </summary>
        private static string EscapeQueryValue(string value)
        {
            return string.IsNullOrEmpty(value) ? "" : Uri.EscapeDataString(value);
        }
        #endregion

        #region Telein
        /// <summary>
        /// Keys are matched exactly against the reply. The values are the codes GetDictionaryEntry
        /// returns, and 255 is also that method's fallback value.
        /// </summary>
        Dictionary<string, byte> Telein()
        {
            var _dict = new Dictionary<string, byte>
            { 
              {   "10", 15},
              {   "77", 77},
              {   "23", 23},
              {   "12", 12},
              {   "14", 14},
              {   "20", 15},
              {   "21", 21},
              {   "31", 31},
              {   "24", 24},
              {   "37", 37},
              {   "41", 41},
              {   "43", 43},
              {   "98", 255},
              {   "99", 255},
              {   "999", 255},
              {   "995", 255},
              {   "990", 255}
            };

            return _dict;
        }
        #endregion


        #region Magnus
        /// <summary>
        /// Each call builds a new dictionary, so changing an entry here affects only the lookups
        /// that follow.
        /// </summary>
        static Dictionary<string, byte> Magnus()
        {
            var _dict = new Dictionary<string, byte>
            { 
              {   "55310", 15},
              {   "55312", 12},
              {   "55314", 14},
              {   "55320", 15},
              {   "55321", 21},
              {   "55323", 15},
              {   "55324", 15},
              {   "55331", 31},
              {   "55337", 37},
              {   "55341", 41},
              {   "55343", 43},
              {   "55351", 51},
              {   "55375", 75},
              {   "55377", 77},
              {   "55390", 90},
              {   "55391", 91},
              {   "55392", 92},
              {   "55393", 93},
              {   "55999", 255},
            };

            return _dict;
        }
        #endregion

        #region Pinaculo
        /// <summary>
        /// Table used for Vertele and as the fallback whenever no other table applies.
        /// </summary>
        Dictionary<string, byte> Pinaculo()
        {
            var _dict = new Dictionary<string, byte>
            { 
              {   "55310", 15},
              {   "55312", 12},
              {   "55314", 14},
              {   "55320", 15},
              {   "55321", 21},
              {   "55323", 15},
              {   "55324", 15},
              {   "55315", 15},
              {   "55331", 31},
              {   "55337", 37},
              {   "55351", 51},
              {   "55341", 41},
              {   "55343", 43},
              {   "55375", 75},
              {   "55393", 93},
              {   "55377", 77},
              {   "55390", 90},
              {   "55391", 91},
              {   "55392", 92},
              {   "55999", 255},
              {   "---", 255},
              {   "SALDO_0", 255}

            };

            return _dict;
        }
        #endregion
        

        #region Custom
        /// <summary>
        /// Same entries as Pinaculo except that there is no "55310" key.
        /// </summary>
        Dictionary<string, byte> Custom()
        {
            var _dict = new Dictionary<string, byte>
            {


              {   "55312", 12},
              {   "55314", 14},
              {   "55320", 15},
              {   "55321", 21},
              {   "55323", 15},
              {   "55324", 15},
              {   "55315", 15},
              {   "55331", 31},
              {   "55337", 37},
              {   "55351", 51},
              {   "55341", 41},
              {   "55343", 43},
              {   "55375", 75},
              {   "55393", 93},
              {   "55377", 77},
              {   "55390", 90},
              {   "55391", 91},
              {   "55392", 92},
              {   "55999", 255},
              {   "---", 255},
              {   "SALDO_0", 255}

            };

            return _dict;
        }
        #endregion

        #region VerteleLocal
        /// <summary>
        /// Pinaculo's entries plus three status replies, all mapped to 255.
        /// </summary>
        Dictionary<string, byte> VerteleLocal()
        {
            var _dict = new Dictionary<string, byte>
            {


              {   "55310", 15},
              {   "55312", 12},
              {   "55314", 14},
              {   "55320", 15},
              {   "55321", 21},
              {   "55323", 15},
              {   "55324", 15},
              {   "55315", 15},
              {   "55331", 31},
              {   "55337", 37},
              {   "55351", 51},
              {   "55341", 41},
              {   "55343", 43},
              {   "55375", 75},
              {   "55393", 93},
              {   "55377", 77},
              {   "55390", 90},
              {   "55391", 91},
              {   "55392", 92},
              {   "55999", 255},
              {   "---", 255},
              {   "SALDO_0", 255},
              //Local Vertele Code
              {   "DB_UNCONNECTED", 255},
              {   "BLOCKED_USER", 255 },
              {   "INVALID_FIELD", 255 }

            };
            
            return _dict;
        }
        #endregion

        #region Verifica Operadora do ReadLine
               
        /// <summary>
        /// Empty or null input gives 255 without a table lookup. Any exception is logged as
        /// critical and also gives 255.
        /// </summary>
        public int VerifiyEntry(string readed)
        {
            
            try
            {

                if (string.IsNullOrEmpty(readed))
                    return 255;

                return GetDictionaryEntry(readed);

            }
            catch(Exception er)
            {
                Logger.Error(er, Logger.ErrorLevel.Critical, "");
                return 255;
            }

        }
        #endregion

        #region GetDictionaryEntry

        /// <summary>
        /// Maps a reply string to a code in five stages, returning at the first that applies. First
        /// an exact table key. Then, for "number#type" replies, a table lookup for mobile or radio
        /// types or a landline code. Then a "553" prefix, which gives the last two digits. Finally,
        /// when landlines are allowed, a "551" or "552" prefix. Otherwise the result is 255. The
        /// lookup is case-sensitive, and input shorter than three characters throws in Substring,
        /// so it is caught and gives 255.
        /// </summary>
        public int GetDictionaryEntry(string op)
        {
            try
            {
                Dictionary<string, byte> _dict = new Dictionary<string, byte>();
                // The table follows the current selection, so the same reply can map differently
                // after SetServerChoose.
                switch (_chosenServer)
                {
                    case ChosenServer.Magnus:
                        _dict = Magnus();
                        break;
                    case ChosenServer.Telein:
                        _dict = Telein();
                        break;
                    case ChosenServer.Vertele:
                        _dict = Pinaculo();
                        break;
                    case ChosenServer.Custom:
                        _dict = Custom();
                        break;
                    case ChosenServer.Vertele_local:
                        _dict = VerteleLocal();
                        break;
                    default:
                        _dict = Pinaculo();
                        break;

                }
                // The custom dictionary replaces the selected table completely, and Pinaculo
                // stands in when no custom dictionary is set.
                if (UseCustomDictionary)
                {
                    _dict = _customDictionary == null? Pinaculo() : _customDictionary;
                }

                if (_dict.Keys.Contains(op))
                {
                    return _dict[op];
                }

                // The last two characters are the fallback code source. "FF" stands in for inputs
                // of two characters or fewer.
                string tail = op.Length > 2 ? op.Substring(op.Length - 2, 2) : "FF" ;
                
                //String testing

                if(op.Contains("#"))
                {
                    string[] result = op.Split('#');
                    if(result.Length > 1)
                    {
                        // A number starting "552" is always treated as a landline, whatever type
                        // follows the '#'.
                        if (result[0].StartsWith("552"))
                            result[1] = "FIXO";
                        
                        
                        // Only the part before the first '#' and the part right after it are used,
                        // and the type is compared in upper case, so "celular" also matches.
                        string _result0 = result[0].ToUpperInvariant();
                        string _result1 = result[1].ToUpperInvariant();
                        tail = (_result0.Length > 2) ? _result0.Substring(_result0.Length - 2, 2) : "FF";
                        // For a mobile or radio type, only an exact table key on the number part
                        // counts. Otherwise the reply falls through to the prefix checks on the
                        // whole string. Example: "5531987#CELULAR" has no key, then matches "553"
                        // with tail "87" and gives 87.
                        if (_result1.Equals("CELULAR") || _result1.Equals("RADIO"))
                        {
                            if (_dict.Keys.Contains(_result0))
                            {
                                return _dict[_result0];
                            }
                        }
                        else if (_result1.Equals("FIXO") && AllowFixe && tail.IsNumeric())
                        {
                            // With landlines allowed and OpFixo 0, "5521#X" becomes a landline
                            // with tail "21" and gives 21. With OpFixo 41 it gives 41.
                            if (OpFixo != 0)
                                return OpFixo;
                            else
                                return Convert.ToInt32(tail);
                        }
                    }
                }
                // The prefix is taken from the whole reply, '#' part included, while tail may come
                // from the number part.
                if (tail.IsNumeric() && op.Substring(0, 3) == "553")
                    return Convert.ToInt32(tail);

                if (AllowFixe)
                {
                    // The same landline rule as the '#' branch, applied to bare numbers.
                    if (op.Substring(0, 3) == "552" || op.Substring(0,3) == "551")
                        if(tail.IsNumeric())
                        {
                            if (OpFixo != 0)
                                return OpFixo;
                            else
                                return Convert.ToInt32(tail);
                        }
                }
                // 255 is also what every unmatched or failing input gets.
                return 255;

            }
            catch(Exception)
            {
                // Exceptions are swallowed without logging here, unlike in VerifiyEntry.
                return 255;
            }
        }
        /// <summary>
        /// Follows the same stages as GetDictionaryEntry but returns a PortabilidadeReturn, and
        /// returns null instead of 255 when nothing matches or an exception occurs. A null op
        /// throws at ToUpperInvariant and so also gives null.
        /// </summary>
        public PortabilidadeReturn GetDictionaryEntryParsed(string op)
        {
            try{
                PortabilidadeReturn portabilidade = new PortabilidadeReturn();
                // The caller's spelling is kept before upper-casing.
                portabilidade.Original = op;
                // Upper-casing here lets lower-case status replies match keys such as "SALDO_0",
                // which GetDictionaryEntry would miss.
                op = op.ToUpperInvariant();
                Dictionary<string, byte> _dict = new Dictionary<string, byte>();
                switch (_chosenServer)
                {
                    case ChosenServer.Magnus:
                        _dict = Magnus();
                        break;
                    case ChosenServer.Telein:
                        _dict = Telein();
                        break;
                    case ChosenServer.Vertele:
                        _dict = Pinaculo();
                        break;
                    case ChosenServer.Custom:
                        _dict = Custom();
                        break;
                    case ChosenServer.Vertele_local:
                        _dict = VerteleLocal();
                        break;
                    default:
                        _dict = Pinaculo();
                        break;

                }
                if (UseCustomDictionary)
                {
                    _dict = _customDictionary == null ? Pinaculo() : _customDictionary;
                }

                if (_dict.Keys.Contains(op))
                {
                    portabilidade.DicionaryEntry = _dict[op];
                    return portabilidade;
                }
                string tail = op.Length > 2 ? op.Substring(op.Length - 2, 2) : "FF";
                //String testing

                if(op.Contains("#"))
                {
                    string[] result = op.Split('#');
                    if(result.Length >= 2)
                    {
                        if (result[0].StartsWith("552"))
                            result[1] = "FIXO";
                        string _result0 = result[0].ToUpperInvariant();
                        string _result1 = result[1].ToUpperInvariant();
                        tail = (_result0.Length > 2) ? _result0.Substring(_result0.Length - 2, 2) : "FF";
                        if (_result1.Equals("CELULAR") || _result1.Equals("RADIO"))
                        {
                            if (_dict.Keys.Contains(_result0))
                            {
                                portabilidade.DicionaryEntry = _dict[_result0];
                                return portabilidade;
                            }
                        }
                        else if (_result1.Equals("FIXO") )
                        {
                            // Unlike GetDictionaryEntry, a landline type always returns here, even
                            // when landlines are disallowed or the tail is not numeric. In those
                            // cases DicionaryEntry stays -1.
                            portabilidade.IsLandline = true;
                            if(AllowFixe && tail.IsNumeric())
                            {
                                if (OpFixo != 0)
                                    portabilidade.DicionaryEntry = OpFixo;
                                else
                                    portabilidade.DicionaryEntry = Convert.ToInt32(tail);
                            }
                            // Returned even without a code, so the caller must check
                            // DicionaryEntry for -1.
                            return portabilidade;

                        }
                    }
                }
                // A mobile reply with no table key ends up here, as in GetDictionaryEntry.
                if (tail.IsNumeric() && op.Substring(0, 3) == "553")
                {
                    portabilidade.DicionaryEntry = Convert.ToInt32(tail);
                    return portabilidade;
                }

                if (AllowFixe)
                {
                    if (op.Substring(0, 3) == "552" || op.Substring(0, 3) == "551")
                    {
                        if (tail.IsNumeric())
                        {
                            if (OpFixo != 0)
                                portabilidade.DicionaryEntry = OpFixo;
                            else
                                portabilidade.DicionaryEntry = Convert.ToInt32(tail);
                        }
                        // A "551" or "552" reply is flagged as landline even when the tail is not
                        // numeric, leaving the code at -1.
                        portabilidade.IsLandline = true;

                        return portabilidade;
                    }
                }
                // Null means neither a table key nor any prefix rule applied.
                return null;

            }
            catch(Exception)
            {
                return null;
            }
        }
        #endregion

        #region set/get proxy
        public void SetProxyConfig(ProxyConfig proxy)
        {
            _proxyConfig = proxy;
        }

        public ProxyConfig GetProxyConfig()
        {
            return _proxyConfig;
        }
        #endregion

        #region set/get TimedOut
        /// <summary>
        /// Only records the flag. Url reads its own timed_out argument, so callers must pass this
        /// value on themselves.
        /// </summary>
        public void SetTimeOut(bool timeout)
        {
            TimedOut = timeout;
        }

        public bool GetTimeOut()
        {
            return TimedOut;
        }
        #endregion
        
    }
    #endregion
}
