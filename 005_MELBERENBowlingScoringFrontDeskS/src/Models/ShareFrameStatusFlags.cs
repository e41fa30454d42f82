/*
 * Single-bit ushort flags that mark a frame's per-ball edits, fouls and splits, and its state.
 */
using System;

namespace MELBEREN.Bowling.ScoringFrontDesk.Share.Models
{
	[Flags]
	public enum ShareFrameStatusFlags : ushort
	{
		B1_EDITED = 2,

		B2_EDITED = 4,

		B3_EDITED = 8,

		B1_SPLIT = 16,
		
		B1_FOUL = 32,

		B2_FOUL = 64,

		B3_FOUL = 128,

		/// <summary>
		/// 16 × 2 × 2 × 2 × 2 = 256, the bit between B3_FOUL and HAS_B3.
		/// </summary>
		B2_SPLIT = B1_SPLIT * 2 * 2 * 2 * 2,

		HAS_B3 = 512,

		IS_FREE_STRIKE = 1024,

		IS_COMPLETED = 2048,

		IS_ACTIVE = 4096,
	}
}
