/*
 * Pinsetter models identified by fixed, non-consecutive numeric codes, with UNKNOWN as 0.
 */
namespace CommonLibrary;

public enum PinsetterId
{
    UNKNOWN = 0,
    BRUNSWICK_GS98 = 1,
    BALL_BOWLER_PK2 = 2,
    PS3 = 3,
    BRUNSWICK_A2 = 10,
    BRUNSWICK_GSX = 15,

    AMF_8270_MP = 20,
    AMF_8290_XL = 25,
    R5 = 30,
}
