using Xunit;

public class PlayersTests
{
    [Fact]
    public void TwoPlayersMeetThroughTheLobbyAndAThirdGetsARoomOfItsOwn()
    {
        // A port of their own keeps these players away from the in-process scene and its rooms.
        int port = World.FreePort();
        // The heap limit brings up the Low Memory Prompt for Ann; after Yes it must not come back.
        using var ann = new Player("{\"PL_Money\": 1000, \"PL_Name\": \"Ann\", \"last_Arena_Online\": 1}", port, "DOTNET_GCHeapHardLimit=0x60000000");
        ann.Type("press Online", "press Fee 100", "press 2 Players");
        // 1000 - 100 fee leaves 900 coins.
        ann.ShowUntil("Low Memory Prompt", "Loading Screen", "Colour Choice", "text Text: Waiting For other players", "coins 900");
        ann.Type("press Yes", "press Red");
        Assert.DoesNotContain("Low Memory Prompt", ann.ShowUntil("text Red Name: Ann"));

        using var bob = new Player("{\"PL_Money\": 1000, \"PL_Name\": \"Bob\"}", port);
        bob.Type("wait 1", "press Online", "press Fee 100", "press 2 Players");
        string choice = bob.ShowUntil("Colour Choice");
        // Ann holds red, so only the other colours are offered.
        Assert.Contains("Blue, Green, Yellow, Blue Character, Green Character, Yellow Character", choice);
        Assert.DoesNotContain(", Red,", choice);
        bob.Type("press Blue");
        string annScreen = ann.ShowUntil("text Blue Name: Bob", "text Turn: Red's Turn", "arena: Road");
        string bobScreen = bob.ShowUntil("text Red Name: Ann", "text Blue Name: Bob", "text Turn: Red's Turn", "arena: Road", "room: Ann, Bob; 6 Physics Box");
        Assert.DoesNotContain("Waiting Screen", annScreen);
        Assert.DoesNotContain("Waiting Screen", bobScreen);

        // The two-player room is full, so Cid must get a new room and wait alone.
        using var cid = new Player("{\"PL_Money\": 1000, \"PL_Name\": \"Cid\"}", port);
        cid.Type("press Online", "press Fee 100", "press 2 Players");
        cid.ShowUntil("Colour Choice");
        cid.Type("press Red");
        Assert.DoesNotContain("Ann", cid.ShowUntil("text Red Name: Cid", "text Text: Waiting For other players", "room: Cid; 6 Physics Box"));
    }

    [Fact]
    public void EachNameStandsBesideItsOwnersColourWhateverOrderThePlayersArriveIn()
    {
        Scene scene = World.Start("{\"PL_Money\": 1000, \"PL_Name\": \"Ann\"}");
        using var bob = new Player("{\"PL_Money\": 1000, \"PL_Name\": \"Bob\"}", World.Port);
        bob.Type("press Online", "press Fee 100", "press 4 Players");
        bob.ShowUntil("Colour Choice");
        bob.Type("press Red", "wait 2");
        bob.ShowUntil("text Red Name: Bob");

        // Ann joins Bob's room, but her frames hold while Cid joins after her and spawns first.
        World.Press("Online");
        World.Press("Fee 100");
        World.Press("4 Players");
        using var cid = new Player("{\"PL_Money\": 1000, \"PL_Name\": \"Cid\"}", World.Port);
        cid.Type("press Online", "press Fee 100", "press 4 Players");
        // The room lists players in the order they joined.
        cid.ShowUntil("room: Bob, Ann, Cid");
        World.Until(() => scene.game.colorChoosingInterface.activeSelf, "the colour choice");
        World.Press("Blue");
        World.Until(() => cid.Show().Contains("Colour Choice"), "Cid's colour choice");
        cid.Type("press Green");
        // Names must follow colours, not spawn order.
        World.Until(() => cid.Show().Contains("text Red Name: Bob\ntext Blue Name: Ann\ntext Green Name: Cid"), "each name beside its colour", 30f);
    }
}
