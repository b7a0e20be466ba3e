using UnityEngine;
using Xunit;

public class LobbyTests
{
    [Fact]
    public void FeeIsTakenOnlyWhenTheCoinsCoverIt()
    {
        // 50 coins is less than the 100 fee, so the first press must change nothing.
        Scene scene = World.Start("{\"PL_Money\": 50}");
        World.Press("Online");
        GameObject moneyScreen = Money_handler.instance.MoneyScreen;
        Assert.True(moneyScreen.activeInHierarchy);

        // The refused fee leaves the coins at 50 and keeps the money screen open.
        World.Press("Fee 100");
        Assert.Equal(50, PlayerPrefs.GetInt("PL_Money"));
        Assert.True(moneyScreen.activeSelf);

        // 150 covers the fee: 150 - 100 = 50 remain, the screen closes and the bet is recorded as
        // "100".
        PlayerPrefs.SetInt("PL_Money", 150);
        World.Press("Fee 100");
        Assert.Equal(50, PlayerPrefs.GetInt("PL_Money"));
        Assert.False(moneyScreen.activeSelf);
        Assert.Equal("100", Money_handler.instance.Game_Money);
    }

    [Fact]
    public void TurnTimeoutPassesToTheNextTakenColour()
    {
        Scene scene = World.Start("{}");
        // The panel is shown with the game object itself off so the turn timer runs alone; the
        // finally block restores both, because every test shares this scene.
        GameObject gamePanel = scene.game.transform.parent.gameObject;
        scene.game.gameObject.SetActive(false);
        gamePanel.SetActive(true);
        scene.game.redTaken = true;
        scene.game.greenTaken = true;
        scene.game.blueTaken = scene.game.yellowTaken = false;
        scene.turns.currentTurn = 1;
        scene.turns.calledOnce = false;
        scene.turns.gameStarted = true;
        try
        {
            // 59 seconds in half-second steps is 118 frames, leaving red's timer almost empty.
            World.Frames(59f, 0.5f);
            Assert.Equal(1, scene.turns.currentTurn);
            Assert.Equal("Red's Turn", scene.turns.turnTXT.text);
            Assert.InRange(scene.turns.TimerImage.fillAmount, 0f, 0.05f);

            // Two more seconds run out red's time; blue is not taken, so the turn skips 2 and goes
            // to green, 3.
            World.Frames(2f, 0.5f);
            Assert.Equal(3, scene.turns.currentTurn);
            Assert.Equal("Green's Turn", scene.turns.turnTXT.text);
            Assert.Equal(Color.green.g, scene.turns.dc.diceR.material.color.g);
        }
        finally
        {
            scene.turns.gameStarted = false;
            gamePanel.SetActive(false);
            scene.game.gameObject.SetActive(true);
        }
    }

    [Fact]
    public void MusicToggleAnswersClicksInsideItsButton()
    {
        World.Start("{}");
        onoff toggle = Object.FindObjectOfType<onoff>();
        bool shown = toggle.a.activeSelf;

        // A click outside the toggle's button must leave it as it was; each click inside flips it.
        Input.Click(new Vector3(300f, 300f, 0f));
        World.Frames(0.1f);
        Assert.Equal(shown, toggle.a.activeSelf);

        Input.Click(new Vector3(160f, 20f, 0f));
        World.Frames(0.1f);
        Assert.Equal(!shown, toggle.a.activeSelf);
        Input.Click(new Vector3(199f, 59f, 0f));
        World.Frames(0.1f);
        Assert.Equal(shown, toggle.a.activeSelf);
    }

    [Fact]
    public void IconAtTheRightEndOfTheSliderGrows()
    {
        World.Start("{}");
        slidingMenu menu = Object.FindObjectOfType<slidingMenu>();
        // 25 presses pin the scroll bar at 1, whatever the step of one press.
        for (int i = 0; i < 25; i++) World.Press("Right Arrow");
        Assert.Equal(1f, menu.myScrollBar.value);
        World.Frames(2f);
        Assert.Equal(1.2f, menu.levelIcons[7].transform.localScale.x, 3);
        Assert.Equal(1f, menu.levelIcons[0].transform.localScale.x, 2);

        for (int i = 0; i < 25; i++) World.Press("Left Arrow");
        World.Frames(2f);
        Assert.Equal(1.2f, menu.levelIcons[0].transform.localScale.x, 2);
        Assert.Equal(1f, menu.levelIcons[7].transform.localScale.x, 2);
    }
}
