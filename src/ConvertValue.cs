/*
 * Wraps System.Convert to turn an object into int or decimal; null yields zero and unconvertible
 * values throw.
 */
using System;

namespace Kcms.Class
{
    public static class ConvertValue
    {
        public static int ToInt(object valor)
        {
            return Convert.ToInt32(valor);
        }

        public static decimal ToDecimal(object valor)
        {
            return Convert.ToDecimal(valor);
        }
    }
}
