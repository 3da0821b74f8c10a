/*
 * Checks that the level score store keeps the lowest move count for each key pair and answers -1
 * for any pair never recorded.
 */
using Xunit;

namespace Last_Move.Tests
{
    public class LevelsScoresTests
    {
        [Fact]
        public void TheLowestMoveCountIsKeptPerPackAndAnUnknownLevelScoresMinusOne()
        {
            var scores = new LevelsScores();
            Assert.Equal(-1, scores.GetLevelScore(1, 0));

            scores.AddLevelScore(1, 1, 12);
            // After 12 the lower 9 replaces it, and the later 15 is ignored, so 9 remains.
            scores.AddLevelScore(1, 1, 9);
            scores.AddLevelScore(1, 1, 15);
            scores.AddLevelScore(1, 0, 20);

            Assert.Equal(9, scores.GetLevelScore(1, 1));
            Assert.Equal(20, scores.GetLevelScore(1, 0));
            Assert.Equal(-1, scores.GetLevelScore(2, 1));
            Assert.Equal(-1, scores.GetLevelScore(1, 2));
        }
    }
}
