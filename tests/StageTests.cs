/*
 * Drives whole scenes by keys: the title menu and its wraparound, the P key stepping through the
 * stages to Result and back to Title, the door that three Mikan open while the score carries on,
 * and which HP values the setter takes.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class StageTests
{
    [Fact]
    public void TitleMenuMovesWrapsAndConfirms()
    {
        // Reloads Title each time, so each choice starts from a fresh menu.
        string Confirm(params KeyCode[] moves)
        {
            Load("Title");
            Run(1.2f);
            foreach (var key in moves) Tap(key);
            Tap(KeyCode.Z);
            Run(1.5f);
            return Scene;
        }

        Load("Title");
        var logo = Find<Image>("Logo");
        var menu = Find<TitleManager>("TitleManager");
        Run(1.2f);
        Assert.InRange(logo.color.a, 0.3f, 0.9f);
        // Up from 0 wraps to 2, and S from 2 wraps to 0; W and S act as the arrows do.
        Tap(KeyCode.UpArrow);
        Assert.Equal(2, menu.ButtonNumber);
        Tap(KeyCode.S);
        Assert.Equal(0, menu.ButtonNumber);
        Tap(KeyCode.W);
        Tap(KeyCode.DownArrow);
        Assert.Equal(0, menu.ButtonNumber);

        Assert.Equal("Stage1", Confirm());
        // Entry 1 opens Info, where Z returns to Title; entry 2 stays on Title and requests quit.
        Assert.Equal("Info", Confirm(KeyCode.DownArrow));
        Run(1f);
        Tap(KeyCode.Z);
        Run(1.5f);
        Assert.Equal("Title", Scene);
        Assert.Equal("Title", Confirm(KeyCode.UpArrow));
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void MaskGrowsThenStagesFollowInOrderToResultAndBackToTitle()
    {
        Ready("Stage1");
        var mask = Find<RectTransform>("SceneChangeImageMask");
        Tap(KeyCode.P);
        Assert.True(mask.sizeDelta.x > 0);
        Run(1.5f);
        Assert.Equal("Stage2", Scene);

        // Stage10 goes to Stage11, and Stage12 goes to Result.
        Ready("Stage10");
        Tap(KeyCode.P);
        Run(1.5f);
        Assert.Equal("Stage11", Scene);
        Ready("Stage12");
        Tap(KeyCode.P);
        Run(1.5f);
        Assert.Equal("Result", Scene);

        Run(1.2f);
        Tap(KeyCode.Z);
        Run(1.5f);
        Assert.Equal("Title", Scene);
    }

    [Fact]
    public void KeysOpenTheDoorWhichCarriesTheScoreIntoTheNextStage()
    {
        // Score starts from presentScore: 9000 is 8000 gained here, and 13000 in Stage2 is 4000
        // more.
        Solvavan_Data.presentScore = 1000;
        Ready("Stage1");
        var stage = Stage;
        var door = Find<Animator>("Door");

        Run(1f, KeyCode.RightArrow);
        Tap(KeyCode.Space);
        Run(3.5f);
        Assert.Equal(2, stage.Mikan);
        Assert.Equal(9000, stage.Score);
        Assert.False(door.enabled);

        // A second of walking right from x 28 should take the third Mikan, fill the gauge and
        // enable the door.
        MovePlayer(28);
        Run(1f, KeyCode.RightArrow);
        Assert.Equal(3, stage.Mikan);
        Assert.Equal(1.0f, Find<RectTransform>("mikanGauge").GetChild(1).gameObject.GetComponent<Image>().fillAmount);
        Assert.True(door.enabled);
        Run(0.3f, KeyCode.RightArrow);
        Run(1.5f);
        Assert.Equal("Stage2", Scene);
        Assert.Equal(13000, Stage.Score);
    }

    [Fact]
    public void HpIgnoresValuesOutsideZeroToThreeAndTheGaugeStaysFullAboveTheQuota()
    {
        Ready("Stage1");
        var stage = Stage;
        // Setting -1 leaves 2, not 0, so out-of-range values are ignored rather than clamped.
        stage.HP = 4;
        Assert.Equal(3, stage.HP);
        stage.HP = 2;
        stage.HP = -1;
        Assert.Equal(2, stage.HP);

        // Five Mikan, above the three that filled the gauge, still give a fill of exactly 1.
        stage.Mikan = 5;
        Run(0.05f);
        Assert.Equal(1.0f, Find<RectTransform>("mikanGauge").GetChild(1).gameObject.GetComponent<Image>().fillAmount);
        Assert.True(stage.openDoor);
    }
}
