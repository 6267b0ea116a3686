/*
 * Holds a shared sentinel integer and the generic contract that record managers implement: update,
 * add, delete, a Create returning the implementing type, and an emptiness flag.
 */
using System.ComponentModel;
using System.Data.OleDb;

namespace PhoenixDLL.Class.Interface
{
    public struct Value
    {
        public const int NULL = -999;
    }

    interface IManager<Type>
    {
        void Update();
        void Add();
        void Delete();
        Type Create();

        /// <summary>
        /// Permet de connaître l'état de l'objet
        /// </summary>
        [Browsable(false)]
        bool Empty
        {
            get;
        }

    }
}
