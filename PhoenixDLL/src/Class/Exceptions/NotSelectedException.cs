namespace PhoenixDLL.Class.Exceptions
{
    using System;

    /// <summary>
    /// Expetion pour définir le fait qu'une chose n'est pas choisie
    /// </summary>
    public class NotSelectedException : Exception
    {
        /// <summary>
        /// Constructeur par défaut d'une exception NotSelectedException
        /// </summary>
        public NotSelectedException()
            : base("Veuillez selectionner une option")
        {

        }

        /// <summary>
        /// Constructeur d'une exception NotSelectedException avec un message personnalisé
        /// </summary>
        /// <param name="_Message">Message envoyé à l'utilisateur de l'exception</param>
        public NotSelectedException(string _Message)
            : base(_Message)
        {

        }
    }
}
