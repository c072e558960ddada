using System.Collections.Generic;
using System.Drawing;

namespace VelsaVo
{
    /// <summary>
    /// Operatore con titolo e colori propri nel grafico e nella legenda, e le coppie MCC/MNC che
    /// comprende.
    /// </summary>
    public class clsOperatoreCodificato
    {
        public string m_Titolo = "";
        public Color m_Colore = Color.Gray;
        public Color m_ColoreLight = Color.LightGray;
        public List<clsOperatore> m_ListaMCC_MNC = new List<clsOperatore>();
    }
}
