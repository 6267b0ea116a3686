/*
 * A plain value type grouping a filled flag with eight text fields; the strings default to null.
 */
namespace PhoenixDLL.GUI.Seekers
{
    public struct CardsInfo
    {
        public bool IsFilled;
        public string Cards;
        public string HE;
        public string Biodynamics;
        public string Kinergetique;
        public string Tab1;
        public string Tab2;
        public string Tab3;
        public string Tab4;
    }
}
