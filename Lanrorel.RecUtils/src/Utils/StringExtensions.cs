using System.Linq;

namespace Lanrorel.Utils
{
    public static class StringExtensions
    {
        /// <summary>
        /// True when the text holds only the digits 0-9.
        /// </summary>
        public static bool IsNumeric(this string t)
        {
            return t.All(c => c >= '0' && c <= '9');
        }
    }
}
