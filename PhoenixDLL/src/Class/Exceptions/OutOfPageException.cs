namespace PhoenixDLL.Class.Exceptions
{
    using System;

    /// <summary>
    /// Exception en cas de Dépassement du nombre de lignes
    /// </summary>
    public class OutOfPageException : Exception
    {
        /// <summary>
        /// Constructeur par défaut d'une exception OutOfPageException
        /// </summary>
        public OutOfPageException()
            : base("Au moins une remarque de la liste de prescription est trop longue et ne peut être imprimée!")
        {

        }

        /// <summary>
        /// Constructeur d'une exception OutOfPageException avec un message personnalisé
        /// </summary>
        /// <param name="_Message">Message envoyé à l'utilisateur de l'exception</param>
        public OutOfPageException(string _Message)
            : base(_Message)
        {

        }
    }
}
