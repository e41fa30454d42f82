/*
 * Two settable flags that control showing ads, with no logic.
 */
namespace MELBEREN.Bowling.ScoringFrontDesk.Share
{
    public class LegacyAds
    {
        public bool ShowAd { get; set; }

        public bool ShowAdOnPindication { get; set; }
    }
}
