namespace VelsaVo
{
    /// <summary>
    /// Una rete della tabella degli operatori: MCC, MNC e nome.
    /// </summary>
    public class clsOperatore
    {
        public int m_MCC;
        public int m_MNC;
        public string m_NetworkOperator = "";
    }
}
