/*
 * Throws ArgumentOutOfRangeException, carrying the argument's name and value, when an int is
 * outside an inclusive range.
 */
using System;

namespace Japanese.Helpers
{
    public static class CheckArgument
    {
        public static void CheckArgumentRange(string name, int value, int minInclusive, int maxInclusive)
        {
            // Both ends are allowed, so 1 to 5 passes 1 and 5 and throws on 0 or 6.
            if (value < minInclusive || value > maxInclusive)
            {
                throw new ArgumentOutOfRangeException(name, value, $"Must be from {minInclusive} to {maxInclusive}");
            }
        }
    }
}
