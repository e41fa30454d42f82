using GpioBoard;

namespace PinSetters;

/// <summary>
/// Raised after a relay command is sent; IsOn holds the requested on or off state.
/// </summary>
public class RelayChangeEventArgs
{
  public RelayBoardOutputRelays OutputRelay { get; set; }
  /// <summary>
  /// IsOn is the relay's requested state.
  /// </summary>
  public bool IsOn { get; set; }
  public bool IsLeft { get; set; }

  public RelayChangeEventArgs(RelayBoardOutputRelays relay, bool isOn, bool isLeft)
  {
    OutputRelay = relay;
    IsOn = isOn;
    IsLeft = isLeft;
  }
}
