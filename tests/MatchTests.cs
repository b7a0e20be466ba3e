using System.Collections.Generic;
using UnityEngine;
using Xunit;
using Status = Turn_Synchronization.typeOfTurns;

public class MatchTests
{
    [Fact]
    public void MasterArenaTurnsOverFourHostedMatches()
    {
        // 1000 coins pays the 100 fee four times.
        Scene scene = World.Start("{\"PL_Money\": 1000}");
        var arenas = new List<string>();
        World.Press("Online");
        for (int i = 0; i < 4; i++)
        {
            World.Press("Fee 100");
            World.Press("2 Players");
            World.Until(() => scene.game.ourPlayer, "our player");
            Assert.True(PhotonNetwork.isMasterClient);
            arenas.Add(Online_positions.instance.Arena_name);
            // The first three matches are replayed; only the last is quit, which is why one loss
            // is counted.
            if (i < 3) scene.game.ReplayForOurPlayer();
            else World.Press("Quit");
            World.Until(() => Money_handler.instance.MoneyScreen.activeInHierarchy && PhotonNetwork.connected, "the lobby");
        }
        // Hosted arenas run through three in turn and then start again.
        Assert.Equal(new[] { "Graveyard", "Road", "Forest", "Graveyard" }, arenas);
        Assert.Equal(1, PlayerPrefs.GetInt("last_Arena_Online"));
        Assert.Equal(1, PlayerPrefs.GetInt("PL_Loss"));
    }

    [Fact]
    public void TwoPlayersPlayByTheBoardRules()
    {
        Scene scene = World.Start("{\"PL_Money\": 1000, \"PL_Name\": \"Ann\", \"PL_Wins\": 4}");
        Game_Manager gm = scene.game;
        Turn_Manager tm = scene.turns;
        Path_Manager board = scene.board;
        World.Press("Online");
        World.Press("Fee 100");
        World.Press("2 Players");
        World.Until(() => gm.colorChoosingInterface.activeSelf, "the colour choice");
        World.Press("Red");
        World.Until(() => PhotonNetwork.room.IsVisible, "the room shown");
        // Bob starts only once Ann's room is visible, so he joins it instead of hosting his own.
        using var bob = new Player("{\"PL_Money\": 1000, \"PL_Name\": \"Bob\", \"PL_Loss\": 3}", World.Port);
        bob.Type("press Online", "press Fee 100", "press 2 Players", "wait 4", "press Blue");
        World.Until(() => tm.gameStarted, "the match", 30f);
        World.Until(() => gm.blueName.text == "Bob", "the other player's name");
        Turn_Synchronization me = gm.ourPlayer.GetComponent<Turn_Synchronization>();
        Transform[] red = board.redPieces, path = board.redPath;

        // A 6 brings a token out and gives another roll.
        Roll(me, 6);
        Assert.Equal("6", tm.diceOutputText.text);
        World.Press("Move 1");
        Assert.Equal(path[0].position, red[0].position);
        World.Until(() => me.currentStatus == Status.rollDice, "another roll");
        Assert.Equal(1, tm.currentTurn);

        // Landing on a shared square held by blue sends blue's token to its start spot.
        Transform blue = board.bluePieces[0];
        Vector3 blueStart = blue.position;
        int square = path[3].GetComponent<WorldPos>().worldPos;
        blue.position = path[3].position;
        GlobalPosition.instance.Occupied_Positions[square] = true;
        GlobalPosition.instance.Occupied_Positions_name[square] = blue.name;
        Roll(me, 3);
        // With a 3, a token still at home cannot be chosen.
        Assert.False(red[1].GetComponent<Goti_Status>().actionPhase);
        Input.Click(Camera.main.WorldToScreenPoint(red[0].position));
        World.Until(() => red[0].position == path[3].position, "the tapped token to move");
        Assert.Equal(blueStart, blue.position);
        Assert.Equal("Red 1", GlobalPosition.instance.Occupied_Positions_name[square]);
        Assert.NotNull(Object.FindObjectOfType<Pow_Script>());

        // A 3 passes the turn; blue has no token out, so its roll passes it back.
        World.Until(() => tm.currentTurn == 2, "blue's turn");
        Assert.False(tm.rollDiceBTN.interactable);
        World.Until(() => bob.Show().Contains(", Roll, Roll Dice,"), "blue's roll buttons");
        // Blue's roll leaves it nothing to move, since only a 6 brings a token out.
        bob.Type("hold 1", "press Roll");
        World.Until(() => tm.currentTurn == 1 && me.currentStatus == Status.rollDice, "red's turn again", 20f);

        // A move past home is refused; another token takes the 6.
        red[0].position = path[54].position;
        Roll(me, 6);
        World.Press("Move 1");
        Assert.Equal(path[54].position, red[0].position);
        Assert.Equal(Status.choosePiece, me.currentStatus);
        World.Press("Move 2");
        Assert.Equal(path[0].position, red[1].position);
        World.Until(() => me.currentStatus == Status.rollDice, "another roll");

        // All four tokens home win the match: twice the bet and one more win; the other player lost.
        for (int i = 1; i < 4; i++) red[i].position = path[56].position;
        Roll(me, 2);
        World.Press("Move 1");
        World.Until(() => gm.winningUI.activeSelf, "the winning screen");
        Assert.Equal(Status.won, me.currentStatus);
        Assert.Equal("Congratulations!", gm.winningUI.transform.Find("Text_Greeting").GetComponent<UnityEngine.UI.Text>().text);
        Assert.Equal(5, PlayerPrefs.GetInt("PL_Wins"));
        // 1000 - 100 fee + 200 won = 1100; wins go from 4 to 5.
        Assert.Equal(1100, PlayerPrefs.GetInt("PL_Money"));
        // Bob's losses go from 3 to 4.
        World.Until(() => bob.Show().Contains("text Text_Greeting: Sorry!\ntext Text_Wins: 0\ntext Text_Losses: 4"), "the other player's loss");
        Assert.Contains("coins 1000, wins 0, losses 4", bob.Show());

        // Main Menu leaves the match and puts every token back on its start spot.
        World.Press("Main Menu");
        World.Until(() => Money_handler.instance.MoneyScreen.activeInHierarchy, "the lobby");
        for (int i = 0; i < 4; i++) Assert.Equal(PositionManager.instance.Red1.transform.GetChild(i).position, red[i].position);
        // Leaving must clear every occupied square.
        Assert.DoesNotContain(true, GlobalPosition.instance.Occupied_Positions);
    }

    /// <summary>
    /// Holding a number key forces the dice face, Alpha1 to Alpha6 for 1 to 6; the key is released
    /// after the roll so later rolls are not forced.
    /// </summary>
    static void Roll(Turn_Synchronization me, int face)
    {
        Input.SetKey(KeyCode.Alpha1 + face - 1, true);
        World.Press("Roll");
        World.Until(() => me.currentStatus == Status.choosePiece, "the roll of " + face);
        Input.SetKey(KeyCode.Alpha1 + face - 1, false);
    }
}
