/*
 * Declares two enums: an input control kind and an on-screen keyboard kind.
 */
using System.Windows;

namespace MyControl
{
    public enum ControlType
    {
        TextBox,
        PasswordBox,
        ComboBox
    }

    public enum OnScreenKeyboardType
    {
        None,
        Numeric,
        Full
    }
}
