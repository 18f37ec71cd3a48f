using System;

namespace Taldavia.Fx.CORE.LIB
{
    public static class CMFunction
    {
        /// <summary>
        /// null, DBNull 은 "", 그 외는 ToString()
        /// </summary>
        public static string NullToString(object obj)
        {
            // Lets callers read a Hashtable key with no null check, because a missing key gives
            // "".
            return (obj == null || obj is DBNull) ? "" : obj.ToString();
        }
    }
}
