/*
 * Turns enum values into their integer code and that code's decimal string, which the API client
 * sends as form fields.
 */
using System;

namespace ralreRo.Rest.Client.Helpers
{
    internal static class EnumExtensions
    {
        public static string ToStringValue<T>(this T source) where T : struct, IConvertible
        {
            return source.ToInt().ToString();
        }

        public static int ToInt<T>(this T source)
            where T : IConvertible
        {
            if (!typeof(T).IsEnum)
            {
                throw new ArgumentException("T must be an enumerated type");
            }

            // Unboxing to int needs an int-backed enum; VoteAnswer.No yields 2.
            return (int)(object)source;
        }
    }

}
