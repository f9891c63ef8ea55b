using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Lanrorel.ExternalTools
{
    /// <summary>
    /// The form's files: settings (.mce, one field a line in getInfo/setInfo order) and lists (one number a
    /// line). saveActual writes to the file last opened or saved.
    /// </summary>
    public class FileTools
    {
        private const string FiltroConfig = "Configuração (*.mce)|*.mce";
        private string _arquivoAtual;

        public string[] readConfig()
        {
            using (var f = new OpenFileDialog { Filter = FiltroConfig, RestoreDirectory = true })
                return f.ShowDialog() == DialogResult.OK ? readConfig(f.FileName) : null;
        }

        public string[] readConfig(string arquivo)
        {
            _arquivoAtual = arquivo;
            return File.ReadAllLines(arquivo);
        }

        public void saveActual(List<object> dados)
        {
            if (_arquivoAtual == null) SalvarConfig(dados);
            else File.WriteAllLines(_arquivoAtual, dados.Select(Convert.ToString));
        }

        public void SalvarConfig(List<object> dados)
        {
            using (var f = new SaveFileDialog { Filter = FiltroConfig, RestoreDirectory = true })
            {
                if (f.ShowDialog() != DialogResult.OK) return;
                _arquivoAtual = f.FileName;
                saveActual(dados);
            }
        }

        // frmE1: its configuration (.mce1, one field a line in getData/setData order) and its diagnostics text.
        public void SalvarConfig(List<string> dados, string arquivo)
        {
            File.WriteAllLines(arquivo, dados);
        }

        public void SaveDiag(string arquivo, string texto)
        {
            File.WriteAllText(arquivo, texto);
        }

        public void salvarLista(List<string> lista, string arquivo)
        {
            File.WriteAllLines(arquivo, lista);
        }

        public void readList(ref List<string> lista, string arquivo)
        {
            lista.AddRange(File.ReadAllLines(arquivo));
        }
    }
}
