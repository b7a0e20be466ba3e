using Xunit;

public class PlayersTests
{
    [Fact]
    public void TwoPlayersMeetThroughTheLobbyAndAThirdGetsARoomOfItsOwn()
    {
        int port = World.FreePort();
        using var ann = new Player("{\"PL_Money\": 1000, \"PL_Name\": \"Ann\", \"last_Arena_Online\": 1}", port, "DOTNET_GCHeapHardLimit=0x60000000");
        ann.Type("press Online", "press Fee 100", "press 2 Players");
        ann.ShowUntil("Low Memory Prompt", "Loading Screen", "Colour Choice", "text Text: Waiting For other players", "coins 900");
        ann.Type("press Yes", "press Red");
        Assert.DoesNotContain("Low Memory Prompt", ann.ShowUntil("text Red Name: Ann"));

        using var bob = new Player("{\"PL_Money\": 1000, \"PL_Name\": \"Bob\"}", port);
        bob.Type("wait 1", "press Online", "press Fee 100", "press 2 Players");
        string choice = bob.ShowUntil("Colour Choice");
        Assert.Contains("Blue, Green, Yellow, Blue Character, Green Character, Yellow Character", choice);
        Assert.DoesNotContain(", Red,", choice);
        bob.Type("press Blue");
        string annScreen = ann.ShowUntil("text Blue Name: Bob", "text Turn: Red's Turn", "arena: Road");
        string bobScreen = bob.ShowUntil("text Red Name: Ann", "text Blue Name: Bob", "text Turn: Red's Turn", "arena: Road", "room: Ann, Bob; 6 Physics Box");
        Assert.DoesNotContain("Waiting Screen", annScreen);
        Assert.DoesNotContain("Waiting Screen", bobScreen);

        using var cid = new Player("{\"PL_Money\": 1000, \"PL_Name\": \"Cid\"}", port);
        cid.Type("press Online", "press Fee 100", "press 2 Players");
        cid.ShowUntil("Colour Choice");
        cid.Type("press Red");
        Assert.DoesNotContain("Ann", cid.ShowUntil("text Red Name: Cid", "text Text: Waiting For other players", "room: Cid; 6 Physics Box"));
    }
}
