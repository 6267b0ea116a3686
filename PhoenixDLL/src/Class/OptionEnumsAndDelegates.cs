using System;
using System.Drawing.Design;
using System.Drawing.Printing;
using System.Xml.Serialization;

namespace PhoenixDLL.Class
{
    #region Enumerations

    ///<summary>Cette énumération regroupe les différentes zones où on peux déplacer les deck.</summary>
    [Serializable()]
    public enum DeckPosition
    {
        Gauche,
        Droite,
        Haut,
        Bas
    }

    #endregion

    #region Delegates

    public delegate void OnOptionChangedHandler(object sender, EventArgs e);
    public delegate void OnRestardNeededHandler(object sender, EventArgs e);

    #endregion
}
