/*
 * Bowler summary holding id, name, handicap, average and a serialized points string.
 */
namespace MELBEREN.Bowling.ScoringFrontDesk.Share
{
    public class SimpleBowler
    {
        public string BUID { get; set; }

        public string Name { get; set; }

        public int Handicap { get; set; }

        public int Average { get; set; }

        public string SerializePoints { get; set; }
    }
}
