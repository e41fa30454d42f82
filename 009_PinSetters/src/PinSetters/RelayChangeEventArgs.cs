using GpioBoard;

namespace PinSetters;

/// <summary>
/// Raised after a relay command is sent; InOn holds the requested on or off state.
/// </summary>
public class RelayChangeEventArgs
{
  public RelayBoardOutputRelays OutputRelay { get; set; }
  /// <summary>
  /// InOn is the relay's requested state.
  /// </summary>
  public bool InOn { get; set; }
  public bool IsLeft { get; set; }

  public RelayChangeEventArgs(RelayBoardOutputRelays relay, bool isOn, bool isLeft)
  {
    OutputRelay = relay;
    InOn = isOn;
    IsLeft = isLeft;
  }
}
