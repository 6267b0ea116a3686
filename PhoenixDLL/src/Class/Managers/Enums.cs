/*
 * Two small enums: a sex choice, and the kind of operation on a record.
 */
namespace PhoenixDLL.Class.Managers
{
    public enum Sex
    {
        Homme,
        Femme
    }
}

namespace PhoenixDLL.GUI.Managers
{
    public enum Use
    {
        Add,
        Update,
        Delete
    }
}
