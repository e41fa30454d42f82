/*
 * Pinsetter connection kinds, each pinned to an explicit number from 0 to 4.
 */
namespace CommonLibrary;

public enum PinsetterCom
{
    RS232 = 0,
    RS485 = 1,
    RS422 = 2,
    ETHERNET = 3,
    IO = 4,
}
