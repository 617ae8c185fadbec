/*
 * Adds an ordinal, case-insensitive equality check on strings; two nulls count as equal.
 */
using System;

namespace Ixdavan.Infra
{
    public static class StringExtensions
    {
        public static bool EqualIgnoreCase(this string value, string other)
        {
            return string.Equals(value, other, StringComparison.OrdinalIgnoreCase);
        }
    }
}
