using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Lanrorel.RecUtils
{
    /// <summary>
    /// Saves the Item values of Objs as one line separated by semicolons, a null value as an empty
    /// field, and loads them back by passing each field to the matching ListItem.Function.
    /// </summary>
    public class LoadSave
    {
        /// <summary>
        /// Filtro de arquivos de configuração
        /// </summary>
        public String Filter = "Config (*.cfg)|*.cfg";

        /// <summary>
        ///Evento a ser empregado para capturar os comportamentos de save no recurso
        /// </summary>
        public event RequestSaveConfig OnSaveRequest;
        /// <summary>
        ///Evento a ser empregado para capturar os comportamentos de load no recurso
        /// </summary>
        public event RequestLoadConfig OnLoadRequest;

        public List<ListItem> Objs = new List<ListItem>();

        /// <summary>
        /// Construtor do recurso
        /// </summary>
        /// <param name="save">Função a ser chamada em uma solicitação de saver</param>
        /// <param name="load">Função a ser chamada em uma solicitação de load</param>
        public LoadSave(RequestSaveConfig save, RequestLoadConfig load)
        {
           // Both delegates are required. Load and Save call them without a null check, and a
           // null handler there makes Load return null and Save return false.
           OnSaveRequest += save;
           OnLoadRequest += load;
        }
        
        /// <summary>
        /// Carregar o dado do recurso
        /// </summary>
        /// <param name="path">Aonde será carregado</param>
        /// <returns>Dados..., somente o formulario pode converter os dados </returns>
        public List<object> Load(String path = "")
        {
           try
           {
               // Objs is replaced by the handler's list before the file is read, so the field
               // order in the file must match the order of this list.
               Objs = OnLoadRequest();
               String s = "";
               using (StreamReader sr = new StreamReader(path))
               {
                 String line = "";
                 // Line breaks are dropped before splitting, so a value spread over several lines
                 // joins with its neighbour.
                 while ((line = sr.ReadLine()) != null)
                     s += line;
               }
               String[] sp = s.Split(';');
               // A file with fewer fields than items gives null. A file with more fields makes
               // Objs[i] go out of range, which the catch also turns into null.
               if (sp.Length < Objs.Count)
                   return null;

               List<object> obj = new List<object>();
               for (int i = 0; i < sp.Length; i++)
               {
                   obj.Add(Objs[i].Function(sp[i]));
               }
               return obj;
           }
           catch (Exception)
           {
               return null;
           }
        }
        /// <summary>
        /// Salvar o dado do recurso
        /// </summary>
        /// <param name="path">Aonde será salvo</param>
        /// <returns>false se não foi salvo</returns>
        public bool Save(String path = "")
        {
            try
            {
                // The handler fills a new list with the items to save, in the order Load reads them.
                Objs = new List<ListItem>();
                OnSaveRequest(Objs);
                String s = "";
                // A null value is saved as an empty field, so each field keeps its ListItem's place.
                List<object> values = Objs.Select(value => value.Item)
                                          .ToList();
                for (int i = 0; i < values.Count; i++)
                {
                    s += Convert.ToString(values[i]);
                    if (i < values.Count - 1)
                        s += ";";
                }
                using (StreamWriter sw = new StreamWriter(path))
                    sw.WriteLine(s);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        

        public delegate List<ListItem> RequestLoadConfig();
        public delegate void RequestSaveConfig(List<ListItem> save);
    }
}
