/*
 * Camera models by fixed number, with UNKNOWN as 0.
 */
namespace CommonLibrary;

public enum eCameraModel
{
    UNKNOWN = 0,
    DLINK_DLC930L = 1,
    Shenzhen_HDV_38x38_3MP = 2,
}
