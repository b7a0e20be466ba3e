/*
 * Drives the game's rewarded video, banner, store and login through World by pressing named
 * buttons, then checks PlayerPrefs values, UI objects and console output. Each test calls
 * World.Start with a JSON prefs string, so it begins on the main menu with known values such as
 * the starting money.
 */
using System;
using Object = UnityEngine.Object;
using FENLANO;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

public class ServicesTests
{
    [Fact]
    public void EachRewardedVideoPaysHundredCoinsOnce()
    {
        World.Start("{\"PL_Money\": 5}");
        World.Frames(0.2f);
        World.Press("Watch Video");
        Assert.Equal(105, PlayerPrefs.GetInt("PL_Money"));
        // A second press before any frames have run must leave money at 105, so a video pays only
        // once until time passes.
        World.Press("Watch Video");
        Assert.Equal(105, PlayerPrefs.GetInt("PL_Money"));
        World.Frames(0.2f);
        World.Press("Watch Video");
        // Traced: 5 at start, plus 100 for the first video, plus 100 for this one, gives 205.
        Assert.Equal(205, PlayerPrefs.GetInt("PL_Money"));
    }

    [Fact]
    public void AHiddenBannerStaysHiddenUntilShownAgain()
    {
        World.Start("{}");
        World.Press("Show Banner");
        World.Frames(0.2f);
        // Console output goes into a buffer from here until it is restored below, so the banner's
        // status lines can be read.
        System.IO.TextWriter console = Console.Out;
        var screen = new System.IO.StringWriter();
        Console.SetOut(screen);
        World.Press("Hide Banner");
        World.Frames(0.2f);
        // After hiding, the last line printed must end in " hidden".
        Assert.EndsWith(" hidden", screen.ToString().TrimEnd());
        World.Press("Show Banner");
        World.Frames(0.2f);
        Console.SetOut(console);
        // The buffer still holds everything printed before the restore, so its last line is the
        // status from showing the banner again.
        Assert.EndsWith(" shown at the bottom", screen.ToString().TrimEnd());
    }

    [Fact]
    public void StoreRefusesUnpaidPurchasesAndPaysApprovedOnes()
    {
        Scene scene = World.Start("{\"PL_Money\": 10}");
        World.Press("Shop");
        Assert.Equal("Buy: 1.99", Object.FindObjectsOfType<GetLocalPrice>()[1].GetComponent<Text>().text);
        GameObject message = Object.FindObjectOfType<In_App_Purchase_Manager>().messageObj;

        // Pressing buy on its own pays nothing and keeps the message hidden; coins arrive only
        // once the store approves the purchase.
        World.Press("Buy coins_250000");
        Assert.Equal(10, PlayerPrefs.GetInt("PL_Money"));
        Assert.False(message.activeSelf);

        StandInStore.Approve("coins_250000");
        // Traced: 10 at start plus 250000 from the approved purchase gives 250010.
        Assert.Equal(250010, PlayerPrefs.GetInt("PL_Money"));
        Assert.True(message.activeInHierarchy);
        // The message groups the digits as 2,50,000.
        Assert.Equal("You have just purchased 2,50,000 coins!", message.transform.Find("Text_Content").GetComponent<Text>().text);
        World.Press("Close Shop");
    }

    [Fact]
    public void LoginNeedsAUserAndShowsTheirFirstName()
    {
        World.Start("{}");
        myFBHolder fb = Object.FindObjectOfType<myFBHolder>();
        // With no first name set, login must fail, leaving the logged-out panel, an empty PL_Name
        // and FB_Logged at 0.
        Environment.SetEnvironmentVariable("FB_FIRST_NAME", null);
        World.Press("Login");
        Assert.True(fb.UIFBNotLoggedIn.activeSelf);
        Assert.False(fb.UIFBLoggedIn.activeSelf);
        Assert.Equal("", PlayerPrefs.GetString("PL_Name"));
        Assert.Equal(0, PlayerPrefs.GetInt("FB_Logged"));

        Environment.SetEnvironmentVariable("FB_FIRST_NAME", "Ann");
        World.Press("Login");
        Assert.True(fb.UIFBLoggedIn.activeSelf);
        Assert.False(fb.UIFBNotLoggedIn.activeSelf);
        Assert.Equal("Ann", fb.UIFBName.text);
        Assert.Equal(128, fb.profilePic.sprite.texture.width);
        Assert.Equal("Ann", PlayerPrefs.GetString("PL_Name"));
        Assert.Equal(1, PlayerPrefs.GetInt("FB_Logged"));
        // Login must leave the time scale at 1 once it is done.
        Assert.Equal(1f, Time.timeScale);
    }
}
