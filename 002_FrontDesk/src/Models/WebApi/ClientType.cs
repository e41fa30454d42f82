/*
 * Lists client kinds, with None as the zero default and the two later members numbered 1 and 2.
 */
namespace FrontDesk.Models.WebApi
{
    public enum ClientType
    {
        None = 0,
        WebClient,
        FrontDesk
    };
}
