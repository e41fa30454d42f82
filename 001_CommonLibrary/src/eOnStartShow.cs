/*
 * Choices of what to show on start, numbered 0 to 4, with NOTHING as 0.
 */
namespace CommonLibrary;

public enum eOnStartShow
{
    NOTHING = 0,
    SCREEN_SAVER_VIDEOS = 1,
    WELCOME_PAGE = 2,
    AD_VIDEOS = 3,
    AD_SLIDESHOW = 4
}
