/*
 * Empty class with no members, so it carries no settings.
 */
using System.ComponentModel.DataAnnotations;

namespace MELBEREN.Bowling.ScoringFrontDesk.Share
{
    public class LegacyAppearanceSettings
    {
    }
}
