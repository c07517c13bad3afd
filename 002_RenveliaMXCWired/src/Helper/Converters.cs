using System.ComponentModel;
using System.Reflection;

namespace ralreRo.Helper.Global;

/// <summary>
/// Conversions between enum members and the words that stand for them on the wire.
/// </summary>
public static class Converters
{
    /// <summary>
    /// The member's Description text, or the member's name when it has none.
    /// </summary>
    public static string ToDescriptionString(this Enum value)
    {
        var name = value.ToString();
        return value.GetType().GetField(name)?.GetCustomAttribute<DescriptionAttribute>()?.Description ?? name;
    }

    /// <summary>
    /// The member of that name, case ignored, or defaultValue when no member has it.
    /// </summary>
    public static T ToEnum<T>(this string value, T defaultValue) where T : struct, Enum
    {
        var name = Enum.GetNames<T>().FirstOrDefault(x => x.Equals(value, StringComparison.OrdinalIgnoreCase));
        return name is null ? defaultValue : Enum.Parse<T>(name);
    }

    /// <summary>
    /// The member whose Description is the text. An unknown text throws ArgumentException.
    /// </summary>
    public static T ToEnumFromDescription<T>(string description) where T : struct, Enum
    {
        foreach (var value in Enum.GetValues<T>())
        {
            if (value.ToDescriptionString() == description)
                return value;
        }

        throw new ArgumentException($"No {typeof(T).Name} member has the description '{description}'");
    }
}
