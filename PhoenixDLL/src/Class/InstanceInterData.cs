namespace PhoenixDLL.Class
{
    /// <summary>
    /// Classe permettant de transmettre entre les différentes instances de phoenix.exe les
    /// variables importantes.
    /// </summary>
    public class InstanceInterData
    {
        private static readonly InstanceInterData refInstanceData = new InstanceInterData();

        /// <summary>
        /// Constructeur de la classe
        /// </summary>
        protected InstanceInterData()
        {
        }

        /// <summary>
        /// Donne l'instance de la classe
        /// </summary>
        public static InstanceInterData Instance
        {
            get
            {
                return refInstanceData;
            }
        }

        #region Propriétés
        private bool vStataAskReboot = true;

        /// <summary>
        /// Donne ou obtient le demande si on reboot ou pas
        /// </summary>
        public bool Stata_AskReboot
        {
            get
            {
                return vStataAskReboot;
            }
            set
            {
                vStataAskReboot = value;
            }
        }

        private bool vStataAskAskReboot = true;

        /// <summary>
        /// Donne ou obtient le demande si redemander la formalité de "reboot ou pas"
        /// </summary>
        public bool Stata_AskAskReboot
        {
            get
            {
                return vStataAskAskReboot;
            }
            set
            {
                vStataAskAskReboot = value;
            }
        }


        #endregion
    }
}
