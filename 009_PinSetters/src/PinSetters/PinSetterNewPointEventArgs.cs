/*
 * Carries a fallen-pin count, a pins string, a side flag, a sequence number and a first-ball flag.
 */
using System;

namespace PinSetters;

public class PinSetterNewPointEventArgs
{
  public int NumberOfFallenPins { get; set; }
  public String Pins { get; set; }
  public bool IsLeft { get; set; }
  public int SeqNum { get; set; }
  public bool IsFirstBall { get; set; }
}
