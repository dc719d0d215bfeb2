/*
 * Maps each ConsentType value to a fixed string label, and throws ArgumentOutOfRangeException for
 * any value not listed.
 */
using System;

namespace Ad.Entities
{
    public static class ConsentTypeExtensions
    {
        public static string GetStringValue(this ConsentType source)
        {
            switch (source)
            {
                case ConsentType.No: return "No";
                case ConsentType.Yes: return "Yes";
                // This label is lowercase, unlike the others, so string comparisons must match
                // this exact casing.
                case ConsentType.Irrelevant: return "irrelevant";
                case ConsentType.Close: return "Close";
                default: throw new ArgumentOutOfRangeException(nameof(source), source, "Unsupported consent type");
            }
        }
    }
}
