using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SelroTro.Komponenty.TreeList;
using SelroTro.Ogolne;
using SelroTro.Zwrotnica;

namespace SelroTro.FormatkiOgolne
{
    /// <summary>
    /// The change history of a table's record, with its current values.
    /// </summary>
    public class FmHistoria : Form
    {
        private readonly ContainerListView tvHistoria = new ContainerListView { Name = "tvHistoria", Dock = DockStyle.Fill };
        private readonly Button btZamknij = new Button { Name = "btZamknij", DialogResult = DialogResult.Cancel };

        /// <summary>
        /// The record's changes, newest first: when, who, field, value before and after. The history
        /// keeps the values from before each change, so the value after a change is the value before
        /// the field's next change, and after the newest one the current value from wartosci.
        /// </summary>
        public FmHistoria(string tabela, int id, Dictionary<string, string> wartosci)
        {
            CLKomunikaty teksty = new CLKomunikaty();
            Text = teksty.ZwrocTekst(134);
            btZamknij.Text = teksty.ZwrocTekst(109);
            ClientSize = new Size(640, 360);
            StartPosition = FormStartPosition.CenterScreen;
            FlowLayoutPanel przyciski = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 32, FlowDirection = FlowDirection.RightToLeft };
            przyciski.Controls.Add(btZamknij);
            Controls.Add(tvHistoria);
            Controls.Add(przyciski);
            CancelButton = btZamknij;

            tvHistoria.Columns.Add(teksty.ZwrocTekst(132), 130);
            tvHistoria.Columns.Add(teksty.ZwrocTekst(133), 100);
            tvHistoria.Columns.Add("Pole", 120);
            tvHistoria.Columns.Add("Przed zmianą", 130);
            tvHistoria.Columns.Add("Po zmianie", 130);

            DataTable dt = Polaczenie.Tabela("select h.data, coalesce(u.login, '') as login, h.pole, h.wartosc from historia_zmian h " +
                "left join uzytkownicy u on u.uzyt_id = h.uzyt_id where h.tabela = @p0 and h.rekord_id = @p1 order by h.hz_id desc", tabela, id);
            Dictionary<string, string> po = new Dictionary<string, string>(wartosci);
            foreach (DataRow dr in dt.Rows)
            {
                string pole = dr["pole"].ToString();
                string wartosc;
                ContainerListViewItem lvi = tvHistoria.Items.Add("");
                lvi.SubItems[0].Text = dr["data"].ToString();
                lvi.SubItems[1].Text = dr["login"].ToString();
                lvi.SubItems[2].Text = pole;
                lvi.SubItems[3].Text = dr["wartosc"].ToString();
                lvi.SubItems[4].Text = po.TryGetValue(pole, out wartosc) ? wartosc : "";
                po[pole] = dr["wartosc"].ToString();
            }
        }
    }
}
