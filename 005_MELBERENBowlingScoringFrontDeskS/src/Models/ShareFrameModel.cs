/*
 * Holds one frame's ball data: numeric results P1 to P3, pin strings, display strings and one
 * packed status word. Every Is…/Has… property reads or writes a single bit of FrameStatusFlags, so
 * they all share that one field. A setter changes only its own bit and leaves the others as they
 * were. IsAnyBallEdited is worked out from the three edit bits on every read.
 */
namespace MELBEREN.Bowling.ScoringFrontDesk.Share.Models
{
	public class ShareFrameModel
	{
		/// <summary>
		/// This single word sits behind every flag property below, and assigning it replaces all of
		/// those states at once.
		/// </summary>
		public ShareFrameStatusFlags FrameStatusFlags { get; set; }

		public int BallNum { get; set; }

		/// <summary>
		/// Starts at -1, so a ball that has not been assigned reads -1 instead of 0. P2 and P3 use
		/// the same default.
		/// </summary>
		public int P1 { get; set; } = -1;

		public int P2 { get; set; } = -1;

		public int P3 { get; set; } = -1;

		/// <summary>
		/// The strings default to empty rather than null, so they can be read before they are
		/// assigned.
		/// </summary>
		public string B1Pins { get; set; } = string.Empty;

		public string B2Pins { get; set; } = string.Empty;

		public string B3Pins { get; set; } = string.Empty;

		public string ViewSum { get; set; } = string.Empty;

		public string ViewB1 { get; set; } = string.Empty;

		public string ViewB2 { get; set; } = string.Empty;

		public string ViewB3 { get; set; } = string.Empty;

		public bool IsB1Edited
		{
			// Masks this one bit and compares the result to it, so other bits set in the word do
			// not change the outcome.
			get => ((FrameStatusFlags & ShareFrameStatusFlags.B1_EDITED) == ShareFrameStatusFlags.B1_EDITED);

			set
			{
				if (value == true)
				{
					// OR adds the bit without touching the rest, and setting it again leaves the
					// word unchanged.
					FrameStatusFlags |= ShareFrameStatusFlags.B1_EDITED;
				}
				else
				{
					// AND with the complement clears only this bit, so 34 (B1_EDITED 2 + B1_FOUL
					// 32) becomes 32.
					FrameStatusFlags &= ~ShareFrameStatusFlags.B1_EDITED;
				}
			}
		}

		public bool IsB2Edited
		{
			get => ((FrameStatusFlags & ShareFrameStatusFlags.B2_EDITED) == ShareFrameStatusFlags.B2_EDITED);

			set
			{
				if (value == true)
				{
					FrameStatusFlags |= ShareFrameStatusFlags.B2_EDITED;
				}
				else
				{
					FrameStatusFlags &= ~ShareFrameStatusFlags.B2_EDITED;
				}
			}
		}

		public bool IsB3Edited
		{
			get => ((FrameStatusFlags & ShareFrameStatusFlags.B3_EDITED) == ShareFrameStatusFlags.B3_EDITED);

			set
			{
				if (value == true)
				{
					FrameStatusFlags |= ShareFrameStatusFlags.B3_EDITED;
				}
				else
				{
					FrameStatusFlags &= ~ShareFrameStatusFlags.B3_EDITED;
				}
			}
		}

		/// <summary>
		/// Has no setter and is computed from bits 2, 4 and 8 on each read. It is true when any one
		/// of them is set.
		/// </summary>
		public bool IsAnyBallEdited => IsB1Edited || IsB2Edited || IsB3Edited;

		public bool IsB1Foul
		{
			get => ((FrameStatusFlags & ShareFrameStatusFlags.B1_FOUL) == ShareFrameStatusFlags.B1_FOUL);

			set
			{
				if (value == true)
				{
					FrameStatusFlags |= ShareFrameStatusFlags.B1_FOUL;
				}
				else
				{
					FrameStatusFlags &= ~ShareFrameStatusFlags.B1_FOUL;
				}
			}
		}

		public bool IsB2Foul
		{
			get => ((FrameStatusFlags & ShareFrameStatusFlags.B2_FOUL) == ShareFrameStatusFlags.B2_FOUL);

			set
			{
				if (value == true)
				{
					FrameStatusFlags |= ShareFrameStatusFlags.B2_FOUL;
				}
				else
				{
					FrameStatusFlags &= ~ShareFrameStatusFlags.B2_FOUL;
				}
			}
		}

		public bool IsB3Foul
		{
			get => ((FrameStatusFlags & ShareFrameStatusFlags.B3_FOUL) == ShareFrameStatusFlags.B3_FOUL);

			set
			{
				if (value == true)
				{
					FrameStatusFlags |= ShareFrameStatusFlags.B3_FOUL;
				}
				else
				{
					FrameStatusFlags &= ~ShareFrameStatusFlags.B3_FOUL;
				}
			}
		}

		/// <summary>
		/// HasB3 and the frame-state properties below use the same set-and-clear pattern on bits
		/// 512 to 4096.
		/// </summary>
		public bool HasB3
		{
			get => ((FrameStatusFlags & ShareFrameStatusFlags.HAS_B3) == ShareFrameStatusFlags.HAS_B3);

			set
			{
				if (value == true)
				{
					FrameStatusFlags |= ShareFrameStatusFlags.HAS_B3;
				}
				else
				{
					FrameStatusFlags &= ~ShareFrameStatusFlags.HAS_B3;
				}
			}
		}

		public bool IsActive
		{
			get => ((FrameStatusFlags & ShareFrameStatusFlags.IS_ACTIVE) == ShareFrameStatusFlags.IS_ACTIVE);

			set
			{
				if (value == true)
				{
					FrameStatusFlags |= ShareFrameStatusFlags.IS_ACTIVE;
				}
				else
				{
					FrameStatusFlags &= ~ShareFrameStatusFlags.IS_ACTIVE;
				}
			}
		}

		public bool IsFreeStrike
		{
			get => ((FrameStatusFlags & ShareFrameStatusFlags.IS_FREE_STRIKE) == ShareFrameStatusFlags.IS_FREE_STRIKE);

			set
			{
				if (value == true)
				{
					FrameStatusFlags |= ShareFrameStatusFlags.IS_FREE_STRIKE;
				}
				else
				{
					FrameStatusFlags &= ~ShareFrameStatusFlags.IS_FREE_STRIKE;
				}
			}
		}

		public bool IsCompleted
		{
			get => ((FrameStatusFlags & ShareFrameStatusFlags.IS_COMPLETED) == ShareFrameStatusFlags.IS_COMPLETED);
			
			set
			{
				if (value == true)
				{
					FrameStatusFlags |= ShareFrameStatusFlags.IS_COMPLETED;
				}
				else
				{
					FrameStatusFlags &= ~ShareFrameStatusFlags.IS_COMPLETED;
				}
			}
		}
	}
}
