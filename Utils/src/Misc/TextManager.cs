/*
 * Static string helpers that strip accents, capitalise a first letter and count separator
 * occurrences.
 */
using System;

namespace Utils.Misc
{
    public class TextManager
    {
        /// <summary>
        /// Replaces only the listed lowercase accented letters; uppercase ones such as É pass
        /// through unchanged.
        /// </summary>
        public static string RemoveAccent(string _value)
        {
            _value = _value.Replace("é", "e");
            _value = _value.Replace("è", "e");
            _value = _value.Replace("ê", "e");
            _value = _value.Replace("ë", "e");
            _value = _value.Replace("û", "u");
            _value = _value.Replace("ü", "u");
            _value = _value.Replace("ô", "o");
            _value = _value.Replace("ö", "o");
            _value = _value.Replace("ÿ", "y");
            _value = _value.Replace("â", "a");
            _value = _value.Replace("ä", "a");
            _value = _value.Replace("à", "a");
            _value = _value.Replace("î", "i");
            _value = _value.Replace("ï", "i");
            _value = _value.Replace("ç", "c");
            _value = _value.Replace("ñ", "n");

            return _value;
        }

        public static string RemoveAccent(string _value, bool _IsCapital)
        {
            if (_IsCapital)
            {
                // Accents are removed before the case change, so an uppercase accented letter
                // survives: "École" lowercases to "école".
                return RemoveAccent(_value).ToUpper();
            }
            return RemoveAccent(_value).ToLower();
        }

        public static string FirstUpper(string _value)
        {
            // Empty input is returned as is; otherwise only the first character changes case.
            if (_value.Length == 0)
                return _value;
            string lFirstLetter = _value.Substring(0, 1);
            return (lFirstLetter.ToUpper() + _value.Remove(0, 1));
        }

        public static int CountIn(string _Value, string[] _SubValue)
        {
            if (_Value == null || _SubValue == null)
                return 0;

            // Counts non-overlapping matches of any given separator: "a,b,,c" with {","} splits
            // into 4 pieces, giving 3; an empty _Value yields one piece, giving 0.
            string[] lSplit = _Value.Split(_SubValue, StringSplitOptions.None);

            return lSplit.Length - 1;
        }
    }
}
