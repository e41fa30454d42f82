/*
 * Declares the handler signature for button clicks that carry ButtonClickEventArgs.
 */
namespace FrontDesk
{
    public delegate void ButtonClickEvent(object sender, ButtonClickEventArgs e);
}
