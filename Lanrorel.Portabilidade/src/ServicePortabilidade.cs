/*
 * Finds the operator that serves a phone number and reports it through the OnFindProvider event.
 * ASyncIdentifyTask first adds AreaCode to short numbers and checks the exclusion list. Only when
 * no entry matches does it ask the local service or make a web request with User and Password. The
 * operator code from the reply then passes through the Replaces table. The server choice and the
 * fixed operator live in the base class and are reached through the Get/Set wrappers.
 */
using System;
using System.Collections.Generic;

namespace Lanrorel.Portabilidade
{
    /// <summary> Consulta de portabilidade pedida pela placa; as configurações e a consulta ficam em ServerPortabilidade </summary>
    public class ServicePortabilidade : ServerPortabilidade
    {
        [Serializable]
        public struct NumberEntry
        {
            public string Number;
            public int Provider;
        }

        /// <summary> Troca de operadora: o bit 0x80 marca "(Plano)" </summary>
        [Serializable]
        public struct Replace
        {
            public short Old;
            public short New;
        }

        public string AreaCode = "";
        public string User = "";
        public string Password = "";
        public List<Replace> Replaces = new List<Replace>();
        /// <summary>
        /// Entries are compared on both fields (struct value equality), so one number can be stored
        /// twice with different providers. Lookups then use the one added first.
        /// </summary>
        private List<NumberEntry> _exclusion = new List<NumberEntry>();

        public event Action<string, string, int, int> OnFindProvider;

        public ServicePortabilidade() : base(ChosenServer.Vertele) { }

        public bool IsEventAssigned() { return OnFindProvider != null; }

        public ChosenServer GetServer() { return GetServerChoose(); }
        public void SetServer(ChosenServer server) { SetServerChoose(server); }
        public string GetCustomURLName() { return GetCustomName(); }
        public byte GetFixoOP() { return GetOPFixe(); }
        public void SetFixoOP(byte op) { SetOPFixe(op); }

        #region Lista de exceção
        public string AddEntryToExclusion(NumberEntry number)
        {
            if (_exclusion.Contains(number))
                return "Número já cadastrado";
            _exclusion.Add(number);
            return "OK";
        }

        public string RemoveEntryToExclusion(NumberEntry number)
        {
            return _exclusion.Remove(number) ? "OK" : "Número não encontrado";
        }

        /// <summary>
        /// Returns a copy, and the structs are copied with it, so callers cannot change the stored
        /// list.
        /// </summary>
        public List<NumberEntry> GetAllEntryToExclusion() { return new List<NumberEntry>(_exclusion); }

        public string RemoveAllEntryToExclusion()
        {
            _exclusion.Clear();
            return "OK";
        }
        #endregion

        /// <summary> Consulta a operadora do número e responde por OnFindProvider (255 = nenhuma) </summary>
        public void ASyncIdentifyTask(string ip, string num, byte ch)
        {
            // Numbers of nine digits or fewer get the area code in front: AreaCode "11" and
            // "987654321" give "11987654321". Longer numbers are taken as already complete.
            string numero = num.Length <= 9 ? AreaCode + num : num;
            int op;
            int i = _exclusion.FindIndex(t => t.Number == num || t.Number == numero);
            if (i != -1)
                op = _exclusion[i].Provider;
            else
            {
                string reply = GetServer() == ChosenServer.Vertele_local
                    ? new LocalService().PostData(GetLocalServiceURL(), LocalService.ConstructData(numero, User, Password))
                    : new WebRequestCtrl(Url(numero, Password, User), GetProxyConfig()).Exec(5000);
                op = VerifiyEntry(reply);
                // Only the first rule whose Old equals the code applies. No rule is applied to a
                // provider taken from the exclusion list.
                int r = Replaces.FindIndex(t => t.Old == op);
                if (r != -1)
                    op = Replaces[r].New;
            }
            // The handler gets the number as passed in, without the area code added.
            if (OnFindProvider != null)
                OnFindProvider(ip, num, op, ch);
        }
    }
}
