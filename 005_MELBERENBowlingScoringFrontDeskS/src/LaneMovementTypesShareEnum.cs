using System.ComponentModel.DataAnnotations;

namespace MELBEREN.Bowling.ScoringFrontDesk.Share
{
	public enum LaneMovementTypesShareEnum
	{
		[Display(Name = "No Movement")]
		NoMovement,

		[Display(Name = "One By One Right")]
		OneByOneRight,

		[Display(Name = "One By One Left")]
		OneByOneLeft,

		[Display(Name = "One By One Cross")]
		OneByOneCross,

		[Display(Name = "Switch Lane With Pair")]
		SwitchLaneWithPair,

		[Display(Name = "Pairs Move Right")]
		PairsMoveRight,

		[Display(Name = "Pairs Move Left")]
		PairsMoveLeft,

		[Display(Name = "Pairs Move Clockwise")]
		PairsMoveClockWise,

		[Display(Name = "Pairs Move Counterclockwise")]
		PairsMoveCounterClockWise,

		[Display(Name = "Top To Bottom")]
		TopToBottom,

		[Display(Name = "Bottom To Top")]
		BottomToTop,

		[Display(Name = "Right To Left")]
		RightToLeft,

		[Display(Name = "Left To Right")]
		LeftToRight,

		[Display(Name = "Top To Bottom Cross")]
		TopToBottomCross,

		[Display(Name = "Bottom To Top Cross")]
		BottomToTopCross,

		[Display(Name = "Right To Left Cross")]
		RightToLeftCross,

		[Display(Name = "Variable Lead")]
		VariableLead,
	}
}
