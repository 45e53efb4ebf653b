/*
 * Checks CrazyData's challenge ladder, its move sequence, saving and loading, and number parsing,
 * each test from the reset statics that Fresh gives. Each ladder test sets the values a challenge
 * reads, then calls checkChallenges once per Step and expects it to report whether a challenge was
 * met and where CHALLENGENO ended.
 */
using System;
using Xunit;

public class CrazyDataTests : Fresh
{
	/// <summary>
	/// Each call counts as one check, so repeating it with unchanged values matters to streaks.
	/// </summary>
	static void Step(bool done, int challenge)
	{
		Assert.Equal(done, CrazyData.checkChallenges());
		Assert.Equal(challenge, CrazyData.CHALLENGENO);
	}

	[Fact]
	public void SurvivalRecordAndAverageSteps()
	{
		// Challenge 0 fails at 9.9 and is met at 10.
		CrazyData.SCORE = 9.9f;
		Step(false, 0);
		CrazyData.SCORE = 10f;
		Step(true, 1);
		CrazyData.HIGHSCORE = 20f;
		Step(false, 1);
		CrazyData.SCORE = 20f;
		CrazyData.AVERAGE = 7f;
		// One call can pass two challenges: score 20 and average 7 move 1 to 3 and record 7 as
		// LASTAVERAGE.
		Step(true, 3);
		Assert.Equal(7f, CrazyData.LASTAVERAGE);
		CrazyData.AVERAGE = 7.5f;
		// Here 7.5 over the recorded 7 is not enough, but 8 is.
		Step(false, 3);
		CrazyData.AVERAGE = 8f;
		Step(true, 4);
	}

	[Fact]
	public void RankStepsNeedABetterPlace()
	{
		CrazyData.CHALLENGENO = 4;
		// A rank equal to the last one fails; each rank step needs a lower number than its last.
		CrazyData.LHRANK = CrazyData.HRANK = 7;
		Step(false, 4);
		CrazyData.HRANK = 6;
		Step(true, 5);
		CrazyData.LARANK = 3;
		CrazyData.ARANK = 2;
		Step(true, 6);
		CrazyData.LMRANK = CrazyData.MRANK = 9;
		Step(false, 6);
		CrazyData.MRANK = 8;
		Step(true, 7);
	}

	[Fact]
	public void TimeStepsAndTheStreakAbove100()
	{
		CrazyData.CHALLENGENO = 7;
		CrazyData.SCORE = 49f;
		Step(false, 7);
		CrazyData.SCORE = 50f;
		Step(true, 8);
		CrazyData.SCORE = 100f;
		Step(true, 9);
		// Three checks at 101 in a row are needed, and a check at 100 between them resets INROW to
		// 0.
		CrazyData.SCORE = 101f;
		Step(false, 9);
		Step(false, 9);
		CrazyData.SCORE = 100f;
		Step(false, 9);
		Assert.Equal(0, CrazyData.INROW);
		CrazyData.SCORE = 101f;
		Step(false, 9);
		Step(false, 9);
		Step(true, 10);
	}

	[Fact]
	public void NumberOneRanksThenFinal()
	{
		CrazyData.CHALLENGENO = 10;
		CrazyData.MRANK = 2;
		CrazyData.HRANK = CrazyData.ARANK = 1;
		Step(false, 10);
		CrazyData.MRANK = 1;
		Step(true, 11);
		// Once every rank is 1, challenges 11 and 12 pass with no change, but 13 stays unmet.
		Step(true, 12);
		Step(true, 13);
		Step(false, 13);
	}

	[Fact]
	public void CrazySequenceIs288MovesOfWholeRows()
	{
		int[] sequence = CrazyData.CrazySequence();
		Assert.Equal(288, sequence.Length);
		// 288 moves are 48 groups of six, and each group must equal a row of miniseq.
		for (int k = 0; k < 288; k += 6) {
			bool wholeRow = false;
			for (int row = 0; row < 6; row++) {
				bool same = true;
				for (int j = 0; j < 6; j++) same = same && sequence[k + j] == CrazyData.miniseq[row, j];
				wholeRow = wholeRow || same;
			}
			Assert.True(wholeRow, "moves " + k + " to " + (k + 5) + " are not a row of the table");
		}
	}

	[Fact]
	public void LoadDataBringsBackWhatSaveDataSaved()
	{
		CrazyData.LoadData();
		Assert.Equal(0, CrazyData.LEVEL_TWO);
		Assert.Equal(0, CrazyData.LEVEL_THREE);
		Assert.Equal(0f, CrazyData.HIGHSCORE);
		Assert.Equal(string.Empty, CrazyData.USERNAME);
		CrazyData.USERID = "player7";
		CrazyData.HIGHSCORE = 1.5f;
		CrazyData.ATTEMPTS = 2;
		CrazyData.AVERAGE = 3.5f;
		CrazyData.HSNUTTS = 4.5f;
		CrazyData.ANUTTS = 5;
		CrazyData.AVGNUTTS = 6.5f;
		CrazyData.HSPSYCHO = 7.5f;
		CrazyData.APSYCHO = 8;
		CrazyData.AVGPSYCHO = 9.5f;
		CrazyData.LEVEL_TWO = 10;
		CrazyData.LEVEL_THREE = 11;
		CrazyData.FULL_GAME = 12;
		CrazyData.USERNAME = "name";
		CrazyData.PURCHASESTATUS = "status";
		CrazyData.SaveData();
		// Restart keeps the PlayerPrefs file, so the values can come back only from it.
		Restart();
		CrazyData.LoadData();
		Assert.Equal("player7 1.5 2 3.5 4.5 5 6.5 7.5 8 9.5 10 11 12 name status", string.Join(" ", CrazyData.USERID,
			CrazyData.HIGHSCORE, CrazyData.ATTEMPTS, CrazyData.AVERAGE, CrazyData.HSNUTTS, CrazyData.ANUTTS, CrazyData.AVGNUTTS,
			CrazyData.HSPSYCHO, CrazyData.APSYCHO, CrazyData.AVGPSYCHO, CrazyData.LEVEL_TWO, CrazyData.LEVEL_THREE,
			CrazyData.FULL_GAME, CrazyData.USERNAME, CrazyData.PURCHASESTATUS));
	}

	[Fact]
	public void StringTokenizerParsesEachPiece()
	{
		Assert.Equal(new int[] { 3, 1, 4 }, CrazyData.stringTokenizer("3,1,4"));
		Assert.Throws<FormatException>(() => CrazyData.stringTokenizer("3,x"));
	}
}
