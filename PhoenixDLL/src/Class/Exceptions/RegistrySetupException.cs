namespace PhoenixDLL.Class.Exceptions
{
    using System;

    /// <summary>
    /// Exception si les caractéristiques de l'appliction sont différentes de celles de la base de registre
    /// </summary>
    public class RegistrySetupException : Exception
    {
        /// <summary>
        /// Constructeur par défaut de l'exception des l'emplacement de l'application et du registre
        /// </summary>
        public RegistrySetupException()
            : base("Les informations de l'application et celles enregistrée sont différente. Peut être utilisez-vous plusieurs version de la suite Phoenix...")
        {

        }

        /// <summary>
        /// Constructeur de l'exception des l'emplacement de l'application et du registre en fonction d'un message personnalisé
        /// </summary>
        /// <param name="_Message">Message envoyé à l'utilisateur de l'exception</param>
        public RegistrySetupException(string _Message)
            : base(_Message)
        {

        }
    }
}
