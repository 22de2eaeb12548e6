/*
 * Parses an object's ToString text with int.TryParse, so " 12 " gives 12 while "3.5" gives 0.
 */
namespace Common
{
    public static class CommonHelper
    {
        /// <summary>转为整数；null 或不是整数时为 0。</summary>
        public static int ToInt(this object o)
        {
            int n;
            return o != null && int.TryParse(o.ToString(), out n) ? n : 0;
        }
    }
}
