using System.Collections.Generic;

namespace MELBEREN.Bowling.ScoringFrontDesk.Share
{
    /// <summary>
    /// A bowler's result in a finished game. SerializedPoints uses the FrameSerializer format.
    /// </summary>
    public class CompletedBowlerScoreModel
    {
        /// <summary>
        /// Gets or sets the buid.
        /// </summary>
        /// <value>
        /// The buid.
        /// </value>
        public string BUID { get; set; }
        
        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        /// <value>
        /// The identifier.
        /// </value>
        public int Id { get; set; }
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name { get; set; } = "";
        /// <summary>
        /// Gets or sets the serialized points.
        /// </summary>
        /// <value>
        /// The serialized points.
        /// </value>
        public string SerializedPoints { get; set; } = "";
        /// <summary>
        /// Gets or sets the scratch total.
        /// </summary>
        /// <value>
        /// The scratch total.
        /// </value>
        public int ScratchTotal { get; set; }
        /// <summary>
        /// Gets or sets the handicap.
        /// </summary>
        /// <value>
        /// The handicap.
        /// </value>
        public int Handicap { get; set; }
        /// <summary>
        /// Gets or sets the handicap total.
        /// </summary>
        /// <value>
        /// The handicap total.
        /// </value>
        public int HandicapTotal { get; set; }
    }

    /// <summary>
    /// The results of one finished game on a lane.
    /// </summary>
    public class CompletedGameModel
    {
        public int LaneIndex { get; set; }

        public List<CompletedBowlerScoreModel> BowlersScore { get; set; } = new List<CompletedBowlerScoreModel>();
    }

    /// <summary>
    /// A list of finished games for the recap window.
    /// </summary>
    public class PrevGamesModel
    {
        public List<CompletedGameModel> Games { get; set; } = new List<CompletedGameModel>();
    }
}
