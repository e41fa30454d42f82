using System.ComponentModel.DataAnnotations;

namespace FrontDesk.Helpers;
public static class EnumExtensions
{
    /// <summary>
    /// Zwraca wartość DisplayName z atrybutu Display dla danego elementu enum.
    /// Jeśli atrybut nie istnieje, zwraca zwykłą wartość enum jako string.
    /// </summary>
    /// <param name="value">Element enum.</param>
    /// <returns>Nazwa wyświetlana lub wartość enum jako string.</returns>
    public static string GetDisplayName<TEnum>(this TEnum value)
        where TEnum : Enum
    {
        // Looks up the field whose name matches the value's text. A value that matches no declared
        // member, such as a combination of flags, finds no field and falls back to its text.
        var member = typeof(TEnum)
            .GetField(value.ToString());
        var display = member?
            .GetCustomAttributes(typeof(DisplayAttribute), false)
            .FirstOrDefault() as DisplayAttribute;
        // A Display attribute without a Name falls back to the member's own text, as does a member
        // with no attribute.
        return display?.Name ?? value.ToString();
    }
    /// <summary>
    /// Zwraca listę wartości DisplayName dla wszystkich elementów enum.
    /// </summary>
    /// <typeparam name="TEnum">Typ enum.</typeparam>
    /// <returns>Lista nazw wyświetlanych.</returns>
    public static List<string> GetDisplayNames<TEnum>()
        where TEnum : Enum
    {
        // Names come out in the order Enum.GetValues returns them. Members that share one
        // underlying value appear more than once.
        IEnumerable<TEnum> result = Enum.GetValues(typeof(TEnum)).Cast<TEnum>();

        return result.Select(x => x.GetDisplayName()).ToList();
    }
}
