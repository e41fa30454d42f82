/*
 * Bit flags packed into one 16-bit value; each member is a single distinct bit, so several can be
 * combined with bitwise OR.
 */
using System;


namespace CommonLibrary
{
    [Flags]
    public enum FrameStatusFlags : UInt16
    {
        B1_EDITED = 0x0002,
        B2_EDITED = 0x0004,
        B3_EDITED = 0x0008,
        B1_SPLIT = 0x0010,
        B1_FOUL = 0x0020,
        B2_FOUL = 0x0040,
        B3_FOUL = 0x0080,
        B2_SPLIT = 0x0100,
        HAS_B3 = 0x0200,

        IS_FREE_STRIKE = 0x0400,
        IS_ACTIVE = 0x0800,
        IS_COMPLETED = 0x1000,
    }

}
