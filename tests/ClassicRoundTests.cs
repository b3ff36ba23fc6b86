// Job 5, the classic round: the ball through the point scores, the border ends the round into GameOver.
using UnityEngine;
using Xunit;

public class ClassicRoundTests : GameTest
{
    [Fact]
    public void TwoPointsThenTheBorderScoreTwoAndLoadGameOverOneSecondLater()
    {
        Levels.SetLastPlayedLevel(Levels.CLASSIC_CIRCLE);
        Host.LoadScene(nameof(Scenes.ClassicCircle));
        Host.Step();
        var ball = Find<Ball>().gameObject;

        Host.Trigger(ball, Obj("ColorPoint"));
        Host.Trigger(ball, Obj("ColorPoint"));
        Host.Trigger(ball, Obj("BorderHitCheck"));

        Assert.Equal(2, GlobalData.score);
        Host.Run(0.98f);
        Assert.Equal(nameof(Scenes.ClassicCircle), Scene);
        Host.Run(0.02f);
        Assert.Equal(nameof(Scenes.GameOver), Scene);
        Host.Step();
        Assert.Equal(2, GameStats.GetStat(Levels.CLASSIC_CIRCLE, Keys.BEST_SCORE));
    }
}
