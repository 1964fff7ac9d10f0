using System.Collections.Generic;
using System.Windows.Forms;

namespace SelroTro.FormatkiOgolne
{
    /// <summary>
    /// Historia zmian rekordu tabeli wraz z wartościami bieżącymi.
    /// </summary>
    public class FmHistoria : Form
    {
        public FmHistoria(string tabela, int id, Dictionary<string, string> wartosci)
        {
        }
    }
}
