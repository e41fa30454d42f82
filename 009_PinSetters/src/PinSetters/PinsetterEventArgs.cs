/*
 * Declares pinsetter power states and the relay-change notification delegate signature.
 */
namespace PinSetters
{
    public enum PinsetterPowerStatus
    {
        OFF,
        ON,
        UNKNOWN,
    }

    public delegate void RelayChangeEvent(object sender, RelayChangeEventArgs e);
}
