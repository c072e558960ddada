using System.Drawing;

namespace VelsaVo
{
    /// <summary>
    /// Una barra disegnata nel grafico: il suo rettangolo, il numero sotto la barra e il canale.
    /// </summary>
    public class clsBarraGrafico
    {
        public Rectangle m_Rect;
        public int m_Index;
        public clsCanale m_Canale;
    }
}
