using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace VelsaVo
{
    /// <summary>
    /// Elenca i canali trovati senza operatore codificato; l'MCC/MNC del canale selezionato può
    /// diventare un nuovo operatore codificato, con titolo e colore, salvato nel suo file.
    /// </summary>
    public partial class frmNuoviOperatoriTrovati : Form
    {
        /// <summary>
        /// Filled by the caller before the form loads. Each channel becomes one row whose Tag holds
        /// the channel object, which btnAggiungi_Click reads back.
        /// </summary>
        public List<clsCanale> m_ListaCanaliSenzaOperatori = new List<clsCanale>();

        public frmNuoviOperatoriTrovati()
        {
            InitializeComponent();
        }

        private void frmNuoviOperatoriTrovati_Load(object sender, EventArgs e)
        {
            Text = clsSupport.Traduci("NUOVIOPERATORI", "001", Text);
            lbTitolo.Text = clsSupport.Traduci("NUOVIOPERATORI", "002", lbTitolo.Text);
            btnAggiungi.Text = clsSupport.Traduci("NUOVIOPERATORI", "003", btnAggiungi.Text);
            btnChiudi.Text = clsSupport.Traduci("NUOVIOPERATORI", "004", btnChiudi.Text);

            foreach (clsCanale Canale in m_ListaCanaliSenzaOperatori)
            {
                // The MCC/MNC lookup only supplies the network name for the last column. With no
                // match the row shows "...", and only the first match is used.
                clsOperatore Operatore = Program.Lista_Operatori.Find(op => op.m_MCC == Canale.m_MCC && op.m_MNC == Canale.m_MNC);
                ListViewItem Item = new ListViewItem(new string[] { Canale.m_NumCanale.ToString(), Canale.m_TipoBandaToString(), Canale.m_MCC.ToString(), Canale.m_MNC.ToString(), (Operatore != null) ? Operatore.m_NetworkOperator : "..." });
                Item.Tag = Canale;
                lvCanali.Items.Add(Item);
            }
        }

        private void btnColore_Click(object sender, EventArgs e)
        {
            using (ColorDialog Dialogo = new ColorDialog())
            {
                Dialogo.Color = btnColore.BackColor;
                if (Dialogo.ShowDialog(this) == DialogResult.OK)
                    btnColore.BackColor = Dialogo.Color;
            }
        }

        private void btnAggiungi_Click(object sender, EventArgs e)
        {
            // A title made only of spaces counts as missing, the same as having no row selected.
            if (lvCanali.SelectedItems.Count == 0 || txtTitolo.Text.Trim() == "")
            {
                MessageBox.Show(clsSupport.Traduci("NUOVIOPERATORI", "005", "Selezionate un canale e inserite il titolo dell'operatore !!!"), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Only the first selected row is used.
            clsCanale Canale = (clsCanale)lvCanali.SelectedItems[0].Tag;
            clsOperatoreCodificato Operatore = new clsOperatoreCodificato();
            Operatore.m_Titolo = txtTitolo.Text.Trim();
            Operatore.m_Colore = btnColore.BackColor;
            // The light variant is always derived from the chosen colour, so the two cannot
            // disagree.
            Operatore.m_ColoreLight = ControlPaint.LightLight(btnColore.BackColor);
            Operatore.m_ListaMCC_MNC.Add(new clsOperatore { m_MCC = Canale.m_MCC, m_MNC = Canale.m_MNC });
            Program.Lista_Operatori_Codificati.Add(Operatore);
            // The new operator is added to the in-memory list before the save, so the save
            // includes it.
            Program.fSalvaOperatoriCodificati();

            // I canali dello stesso MCC/MNC ora hanno un operatore codificato.
            for (int i = lvCanali.Items.Count - 1; i >= 0; i--)
            {
                clsCanale CanaleLista = (clsCanale)lvCanali.Items[i].Tag;
                // The loop walks backwards, so RemoveAt shifts only rows that were already
                // checked. Every row with the same MCC/MNC goes, not just the selected one.
                if (CanaleLista.m_MCC == Canale.m_MCC && CanaleLista.m_MNC == Canale.m_MNC)
                    lvCanali.Items.RemoveAt(i);
            }
            // Only the title is cleared. The colour stays for the next operator.
            txtTitolo.Text = "";
        }
    }
}
