// The host's part: builds the scene as Unity would load it, every script on its objects and its fields
// wired as in the Inspector, and each UI handler bound to a named Button. Art is blank.
using System;
using System.Collections.Generic;
using System.Linq;
using FENLANO;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Program uses the named buttons, panels and the board, game and turn managers kept here to run
/// commands and print the screen.
/// </summary>
public class Scene
{
    /// <summary>
    /// Index c in MakeBoard follows this order, and it sets each colour's entry square to 13 * c.
    /// </summary>
    public static readonly string[] Colours = { "Red", "Blue", "Green", "Yellow" };
    /// <summary>
    /// Keyed by object name. Dictionary.Add throws on a repeated key, so every name given to Btn
    /// must be unique across the scene.
    /// </summary>
    public readonly Dictionary<string, Button> buttons = new Dictionary<string, Button>();
    public readonly List<GameObject> panels = new List<GameObject>();
    public Path_Manager board;
    public Game_Manager game;
    public Turn_Manager turns;

    public static Scene Build()
    {
        var scene = new Scene();
        var root = new GameObject("Scene");
        root.SetActive(false);
        scene.Make(root);
        root.SetActive(true);
        return scene;
    }

    /// <summary>
    /// The object is activated or deactivated before it is parented. A child made active still
    /// stays hidden while any parent is inactive.
    /// </summary>
    static GameObject Obj(string name, GameObject parent, bool active = true)
    {
        var go = new GameObject(name);
        go.SetActive(active);
        if (parent != null) go.transform.parent = parent.transform;
        return go;
    }

    /// <summary>
    /// The position is local, so it is relative to the parent.
    /// </summary>
    static GameObject At(string name, GameObject parent, float x, float y, float z = 0f)
    {
        GameObject go = Obj(name, parent);
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    GameObject Panel(string name, GameObject parent, bool active = true)
    {
        GameObject go = Obj(name, parent, active);
        panels.Add(go);
        return go;
    }

    static Text Txt(string name, GameObject parent, bool active = true)
    {
        return Obj(name, parent, active).AddComponent<Text>();
    }

    /// <summary>
    /// Listeners run in the order given. For Online, the handler sets the game type before
    /// menus.onoff runs.
    /// </summary>
    Button Btn(string name, GameObject parent, params UnityAction[] calls)
    {
        Button b = Obj(name, parent).AddComponent<Button>();
        foreach (UnityAction call in calls) b.onClick.AddListener(call);
        buttons.Add(name, b);
        return b;
    }

    /// <summary>An object with four children: none, then one for each arena.</summary>
    static GameObject ByArena(string name, GameObject parent)
    {
        GameObject go = Obj(name, parent);
        foreach (string child in new[] { "None", "Graveyard", "Road", "Forest" }) Obj(name + " " + child, go);
        go.AddComponent<PlayerAccArena>();
        return go;
    }

    void Make(GameObject root)
    {
        // Prefabs are assets: they are kept out of the scene and never come alive themselves.
        GameObject prefabs = Obj("Prefabs", null, false);
        GameObject pow = Obj("Pow", prefabs);
        pow.AddComponent<Pow_Script>().destroyTime = 1f;
        GameObject player = Obj("Player", prefabs);
        player.AddComponent<PhotonView>();
        player.AddComponent<Network_Synchronization>();
        // Turn_Synchronization instantiates this prefab where a token is sent back to its start.
        player.AddComponent<Turn_Synchronization>().powPrefab = pow;
        GameObject box = Obj("Physics Box", prefabs);
        box.AddComponent<PhotonView>();
        // The cache lets PhotonNetwork.Instantiate find the objects by name; Network_Launcher
        // spawns "Player" this way when it joins a room.
        PhotonNetwork.PrefabCache["Player"] = player;
        PhotonNetwork.PrefabCache["Physics Box"] = box;

        GameObject managers = Obj("Managers", root);
        managers.AddComponent<usedtouch>();
        Handler_forMul handler = managers.AddComponent<Handler_forMul>();
        GlobalPosition global = managers.AddComponent<GlobalPosition>();
        Online_positions positions = managers.AddComponent<Online_positions>();
        PositionManager spots = managers.AddComponent<PositionManager>();
        Warning_pop_ups warning = managers.AddComponent<Warning_pop_ups>();
        Network_Launcher launcher = managers.AddComponent<Network_Launcher>();
        managers.AddComponent<Demo2DJumpAndRun>();

        // Arenas: scenery with its effects, a place for the board and a camera.
        GameObject arenas = Obj("Arenas", root);
        GameObject cameras = Obj("Cameras", root);
        // All four arrays are indexed 0 to 2 as Graveyard, Road, Forest.
        var arenaObjs = new GameObject[3];
        var arenaCams = new GameObject[3];
        var arenaPos = new Transform[3];
        var effects = new GameObject[3];
        string[] arenaNames = { "Graveyard", "Road", "Forest" };
        for (int a = 0; a < 3; a++)
        {
            // Only Graveyard and its camera start active. Each arena is placed 1000 further along
            // x, and its camera sits at the same x, 100 back on z.
            arenaObjs[a] = Obj(arenaNames[a], arenas, a == 0);
            effects[a] = Obj(arenaNames[a] + " Effects", arenaObjs[a]);
            arenaPos[a] = At(arenaNames[a] + " Position", arenas, 1000f * a, 0f).transform;
            arenaCams[a] = At(arenaNames[a] + " Camera", cameras, 1000f * a, 0f, -100f);
            arenaCams[a].SetActive(a == 0);
            // Every camera carries the MainCamera tag, so Camera.main resolves to whichever one is
            // active; the tap command depends on this.
            arenaCams[a].tag = "MainCamera";
            arenaCams[a].AddComponent<Camera>();
        }
        positions.Arena1_pos = arenaPos[0];
        positions.Arena2_pos = arenaPos[1];
        positions.Arena3_pos = arenaPos[2];
        positions.Arena_Camera = arenaCams;
        warning.Grave_particle = effects[0];
        warning.Road_particle = effects[1];
        warning.Forest_particle = effects[2];

        GameObject canvas = Obj("Canvas", root);
        MakeMenus(canvas, handler, launcher, warning);

        // The game panel: managers of the match, the board and its UI.
        GameObject gamePanel = Panel("Game", canvas, false);
        launcher.gamePanel = gamePanel;
        ArenaWaiting waiting = gamePanel.AddComponent<ArenaWaiting>();
        // The loading screen hangs from the canvas, not the game panel, so it can be shown while
        // the game panel is hidden.
        waiting.LoadingScreen = Panel("Loading Screen", canvas, false);
        game = Obj("Game Manager", gamePanel).AddComponent<Game_Manager>();
        launcher.gm = game;
        turns = Obj("Turn Manager", gamePanel).AddComponent<Turn_Manager>();
        // The game and turn managers each hold a reference to the other.
        game.tm = turns;
        turns.gm = game;
        GameObject dice = Obj("Dice", gamePanel);
        turns.dc = dice.AddComponent<Diceonline>();
        // The dice's Renderer sits on the same object as Diceonline.
        turns.dc.diceR = dice.AddComponent<Renderer>();
        Obj("Raycast", gamePanel).AddComponent<Raycast_Manager>();
        turns.turnTXT = Txt("Turn", gamePanel);
        turns.TimerImage = Obj("Timer", gamePanel).AddComponent<Image>();
        turns.timerText = Txt("Timer Text", gamePanel);
        turns.diceOutputText = Txt("Dice Output", gamePanel);
        turns.rollDiceBTN = Btn("Roll", gamePanel, game.RollDiceForOurPlayer);
        turns.rolldice = Btn("Roll Dice", gamePanel, game.RollDiceForOurPlayer);
        // Both roll buttons start disabled, so show lists neither of them until something makes
        // them interactable.
        turns.rollDiceBTN.interactable = turns.rolldice.interactable = false;
        for (int i = 1; i <= 4; i++)
        {
            // A fresh local on each pass gives each closure its own number, "1" to "4". Capturing
            // i would leave all four closures reading 5 after the loop.
            string piece = i.ToString();
            Btn("Move " + piece, gamePanel, () => game.MovePieceForOurPlayer(piece));
        }
        // ourPlayer is looked up at press time, because it is set only after a room has been
        // joined.
        Btn("Quit", gamePanel, () => game.ourPlayer.GetComponent<Network_Synchronization>().QuitMatch());
        Btn("Lose", gamePanel, game.MakeOurPlayerLose);

        // MakeBoard sets the board field, so board.arenas can be assigned only after it returns.
        GameObject movable = MakeBoard(gamePanel, global, spots);
        positions.Movable_Objs = movable;
        board.arenas = arenaObjs;
        MakeGameUI(gamePanel);
    }

    void MakeMenus(GameObject canvas, Handler_forMul handler, Network_Launcher launcher, Warning_pop_ups warning)
    {
        // The main menu is the only panel that starts active; the others wait for their buttons.
        GameObject menu = Panel("Main Menu", canvas);
        GameObject back = Panel("Back Panel", canvas, false);
        GameObject lobby = Panel("Lobby", canvas, false);
        GameObject shop = Panel("Shop", canvas, false);
        GameObject settings = Panel("Settings", canvas, false);
        launcher.lobby = lobby;

        buttonenableon menus = canvas.AddComponent<buttonenableon>();
        menus.mainmenu = menu;
        menus.quit = back;
        menus.lobby = lobby;
        lobbyoff popups = canvas.AddComponent<lobbyoff>();
        popups.a = shop;
        popups.b = settings;
        Btn("Online", menu, handler.Set_gametype_online, menus.onoff);
        // Back undoes Online in reverse order: the menus first, then the game type is cleared.
        Btn("Back", back, menus.offon, handler.Set_gametype_null);
        Btn("Shop", menu, () => shop.SetActive(true));
        Btn("Settings", menu, () => settings.SetActive(true));

        // IMGUI toggle for the music, drawn at (150, 10).
        onoff music = Obj("Music Toggle", canvas).AddComponent<onoff>();
        // The toggle is drawn with a blank 50 by 50 texture.
        music.btnTexture = new Texture2D(50, 50);
        music.a = Obj("Music", canvas);

        // Level slider.
        slidingMenu levels = Obj("Levels", menu).AddComponent<slidingMenu>();
        // Eight level icons, Level 1 to Level 8, make up the slider.
        levels.levelIcons = Enumerable.Range(1, 8).Select(i => Obj("Level " + i, levels.gameObject).AddComponent<Image>()).ToList();
        levels.myScrollBar = Obj("Level Scrollbar", levels.gameObject).AddComponent<Scrollbar>();
        Btn("Left Arrow", levels.gameObject, levels.ScrollLeftArrow);
        Btn("Right Arrow", levels.gameObject, levels.ScrollRightArrow);

        // Lobby: entry fee, then the size of the match.
        Money_handler money = lobby.AddComponent<Money_handler>();
        money.MoneyScreen = Panel("Money Screen", lobby, false);
        // foreach gives each pass its own fee, so each button pays 100, 500 or 1000. Play refuses
        // to start a match until one of these has set the fee.
        foreach (int fee in new[] { 100, 500, 1000 }) Btn("Fee " + fee, money.MoneyScreen, () => money.Btn_pressed(fee));
        Btn("Close Fees", money.MoneyScreen, money.Disable_amount_Screen);
        LobbyInterface_panel lobbyPanel = lobby.AddComponent<LobbyInterface_panel>();
        lobbyPanel.A = shop;
        lobbyPanel.B = settings;
        Btn("2 Players", lobby, launcher.Play2Players);
        Btn("4 Players", lobby, launcher.Play4Players);

        buttondisable sound = settings.AddComponent<buttondisable>();
        sound.off = Obj("Sound On Icon", settings);
        // The sound-on icon starts shown and the sound-off icon hidden.
        sound.onnn = Obj("Sound Off Icon", settings, false);
        Btn("Sound Off", settings, sound.onoff);
        Btn("Sound On", settings, sound.offon);
        Btn("Close Settings", settings, popups.off);

        warning.Warning_pop_up_obj = Panel("Low Memory Prompt", canvas, false);
        Txt("Prompt", warning.Warning_pop_up_obj).text = "Low memory: turn the arena effects on?";
        Btn("Yes", warning.Warning_pop_up_obj, warning.Yes_pressed);
        Btn("No", warning.Warning_pop_up_obj, warning.No_pressed);

        // Ads, with Google's sample ad units.
        AdMob_Manager ads = Obj("AdMob", canvas).AddComponent<AdMob_Manager>();
        ads.interIDAndroid = "ca-app-pub-3940256099942544/1033173712";
        ads.bannerIDAndroid = "ca-app-pub-3940256099942544/6300978111";
        ads.rewardedIDAndroid = "ca-app-pub-3940256099942544/5224354917";
        // All three ad kinds are switched on.
        ads.usingInterstitial = ads.usingBanner = ads.usingRewardedVideo = true;
        Btn("Interstitial", menu, ads.ShowInterAd);
        Btn("Watch Video", menu, ads.ShowRewardAd);
        Btn("Hide Banner", menu, ads.HideBanner);
        Btn("Show Banner", menu, ads.UnhideBanner);
        Btn("More Games", menu, ads.open);
        Btn("Reload Ads", menu, ads.start);

        // Shop.
        In_App_Purchase_Manager store = Obj("Store", canvas).AddComponent<In_App_Purchase_Manager>();
        // Purchases credit PL_Money, the same key that show prints as coins.
        store.moneyPlayerPref = "PL_Money";
        store.messageObj = Obj("Shop Message", shop);
        Txt("Text_Content", store.messageObj);
        Btn("OK", store.messageObj, store.RemoveMessage);
        foreach (string id in new[] { "coins_120000", "coins_250000", "coins_500000", "coins_1000000", "coins_5000000", "coins_10000000", "buy_100", "buy_101", "buy_102", "buy_103" })
        {
            // Each price label holds both a Text and a GetLocalPrice on one object, tied to the
            // store and its product ID.
            GetLocalPrice price = Obj("Price " + id, shop).AddComponent<Text>().gameObject.AddComponent<GetLocalPrice>();
            price.iapM = store;
            price.productID = id;
            // Each buy button captures its own id, so "Buy coins_120000" buys only that product.
            Btn("Buy " + id, shop, () => store.BuyProductID(id));
        }
        Btn("Restore", shop, store.RestorePurchases);
        Btn("Close Shop", shop, popups.off);

        // Facebook.
        GameObject fb = Obj("Facebook", menu);
        myFBHolder holder = fb.AddComponent<myFBHolder>();
        holder.FBUrl = "https://facebook.example/game-page";
        // Both the logged-in and the not-logged-in panels start active.
        holder.UIFBLoggedIn = Panel("FB Logged In", fb);
        holder.UIFBName = Txt("FB Name", holder.UIFBLoggedIn);
        holder.profilePic = Obj("Profile Picture", holder.UIFBLoggedIn).AddComponent<Image>();
        Btn("Share", holder.UIFBLoggedIn, holder.Share);
        Btn("Invite", holder.UIFBLoggedIn, holder.InviteFriends);
        Btn("Challenge", holder.UIFBLoggedIn, holder.Challenge);
        holder.UIFBNotLoggedIn = Panel("FB Not Logged In", fb);
        Btn("Login", holder.UIFBNotLoggedIn, holder.FBLogin);
        Btn("FB Page", fb, holder.OpenFBPage);
    }

    /// <summary>The board: 52 shared squares in a ring, each colour's path of 51 of them and its own six
    /// home squares, the 16 tokens, and their start spots for each arena.</summary>
    GameObject MakeBoard(GameObject gamePanel, GlobalPosition global, PositionManager spots)
    {
        GameObject movable = Obj("Board", gamePanel);
        board = movable.AddComponent<Path_Manager>();
        GameObject squares = Obj("Squares", movable);
        var ring = new Transform[52];
        for (int k = 0; k < 52; k++)
        {
            // Square k lies at angle 2πk/52 on a circle of radius 150. Its WorldPos runs from 1 to
            // 52, and MoveRPC uses that as the index into the occupancy arrays.
            float a = 2f * MathF.PI * k / 52f;
            ring[k] = At("Square " + (k + 1), squares, 150f * MathF.Cos(a), 150f * MathF.Sin(a)).transform;
            ring[k].gameObject.AddComponent<WorldPos>().worldPos = k + 1;
        }

        // Tokens in PositionManager's order: red, blue, yellow, green.
        GameObject tokens = Obj("Tokens", movable);
        spots.Arena1_Goti = tokens;
        var paths = new Transform[4][];
        var pieces = new Transform[4][];
        var groups = new GameObject[4][];
        // The loop order 0, 1, 3, 2 is red, blue, yellow, green, so tokens are added as children
        // in that order, while c still picks each colour's fields.
        foreach (int c in new[] { 0, 1, 3, 2 })
        {
            string colour = Colours[c];
            // Entry squares are red 0, blue 13, green 26, yellow 39, each a quarter of the ring on
            // from the one before.
            int entry = 13 * c;
            // turn is the angle of ring square entry + 51, the one just before the entry, which
            // this colour's path never uses; side is the angle of square entry + 6.
            float turn = 2f * MathF.PI * (entry + 51) / 52f, side = 2f * MathF.PI * (entry + 6) / 52f;
            // A path holds 51 ring squares and then 6 home squares at radius 130 down to 30 along
            // turn, 57 in all, with home at index 56. Red covers ring squares 0 to 50, and its
            // home column points out from square 51. Home squares carry no WorldPos.
            paths[c] = Enumerable.Range(0, 51).Select(j => ring[(entry + j) % 52])
                .Concat(Enumerable.Range(1, 6).Select(h => At(colour + " Home " + h, squares, (150f - 20f * h) * MathF.Cos(turn), (150f - 20f * h) * MathF.Sin(turn)).transform)).ToArray();
            pieces[c] = new Transform[4];
            for (int i = 0; i < 4; i++)
            {
                GameObject token = Obj(colour + " " + (i + 1), tokens);
                token.tag = "Goti";
                // The Goti tag and a 10 by 10 by 10 collider make each token something a click can
                // hit.
                token.AddComponent<BoxCollider>().size = new Vector3(10f, 10f, 10f);
                token.AddComponent<Goti_Status>().pieceNumber = (i + 1).ToString();
                // A new token stays at the local origin, which matches no square, so Where and
                // Step see it at its start.
                pieces[c][i] = token.transform;
            }
            // Each arena's start spots: the same places, the characters turned its own way.
            groups[c] = new GameObject[3];
            for (int a = 0; a < 3; a++)
            {
                groups[c][a] = Obj(colour + " Spots " + a, movable);
                for (int i = 0; i < 4; i++)
                    At(colour + " Spot " + (i + 1), groups[c][a], 220f * MathF.Cos(side) + 15f * (i % 2), 220f * MathF.Sin(side) + 15f * (i / 2)).transform.localRotation = Quaternion.Euler(0f, 120f * a, 0f);
            }
        }
        tokens.AddComponent<piece_Script>();
        // Index 0 to 3 is red, blue, green, yellow, which is the order in which
        // Turn_Synchronization maps colours 1 to 4.
        board.redPath = paths[0]; board.bluePath = paths[1]; board.greenPath = paths[2]; board.yellowPath = paths[3];
        board.redPieces = pieces[0]; board.bluePieces = pieces[1]; board.greenPieces = pieces[2]; board.yellowPieces = pieces[3];
        global.Red = pieces[0].Select(t => t.gameObject).ToArray();
        global.Blue = pieces[1].Select(t => t.gameObject).ToArray();
        global.Green = pieces[2].Select(t => t.gameObject).ToArray();
        global.Yellow = pieces[3].Select(t => t.gameObject).ToArray();
        // Spot sets 1, 2 and 3 hold the Graveyard, Road and Forest spots; SendHome picks among
        // them by arena name.
        spots.Red1 = groups[0][0]; spots.Blue1 = groups[1][0]; spots.Green1 = groups[2][0]; spots.Yellow1 = groups[3][0];
        spots.Red2 = groups[0][1]; spots.Blue2 = groups[1][1]; spots.Green2 = groups[2][1]; spots.Yellow2 = groups[3][1];
        spots.Red3 = groups[0][2]; spots.Blue3 = groups[1][2]; spots.Green3 = groups[2][2]; spots.Yellow3 = groups[3][2];
        return movable;
    }

    void MakeGameUI(GameObject gamePanel)
    {
        Game_Manager gm = game;
        GameObject sets = Obj("Piece Sets", gamePanel);
        // Each colour has a main and an alternate set, each with a child for no arena and one for
        // each arena.
        gm.redPieces = ByArena("Red Pieces", sets);
        gm.redpiece1 = ByArena("Red Pieces Alt", sets);
        gm.bluePieces = ByArena("Blue Pieces", sets);
        gm.bluepiece1 = ByArena("Blue Pieces Alt", sets);
        gm.greenPieces = ByArena("Green Pieces", sets);
        gm.greenPiece1 = ByArena("Green Pieces Alt", sets);
        gm.yellowPieces = ByArena("Yellow Pieces", sets);
        gm.yellowpiece1 = ByArena("Yellow Pieces Alt", sets);
        // The name labels start hidden.
        gm.redName = Txt("Red Name", gamePanel, false);
        gm.blueName = Txt("Blue Name", gamePanel, false);
        gm.greenName = Txt("Green Name", gamePanel, false);
        gm.yellowName = Txt("Yellow Name", gamePanel, false);

        GameObject choice = Panel("Colour Choice", gamePanel, false);
        gm.colorChoosingInterface = choice;
        // Each button passes its own colour name to the game manager.
        gm.redBTN = Btn("Red", choice, () => gm.UI_ChooseColorForOurPlayer("Red"));
        gm.blueBTN = Btn("Blue", choice, () => gm.UI_ChooseColorForOurPlayer("Blue"));
        gm.greenBTN = Btn("Green", choice, () => gm.UI_ChooseColorForOurPlayer("Green"));
        gm.yellowBTN = Btn("Yellow", choice, () => gm.UI_ChooseColorForOurPlayer("Yellow"));
        gm.redBTN1 = Btn("Red Character", choice, gm.Redclick);
        gm.blueBTN1 = Btn("Blue Character", choice, gm.Blueclick);
        gm.GreenBTN1 = Btn("Green Character", choice, gm.Greenclick);
        gm.YellowBTN1 = Btn("Yellow Character", choice, gm.Yellowclick);
        // Previews and taken markers start hidden.
        gm.re = Obj("Red Preview", choice, false);
        gm.bl = Obj("Blue Preview", choice, false);
        gm.gr = Obj("Green Preview", choice, false);
        gm.ye = Obj("Yellow Preview", choice, false);
        gm.Red_not_avail = Obj("Red Taken", choice, false);
        gm.Blue_not_avail = Obj("Blue Taken", choice, false);
        gm.Green_not_avail = Obj("Green Taken", choice, false);
        gm.Yellow_not_avail = Obj("Yellow Taken", choice, false);

        gm.waitingScr = Panel("Waiting Screen", gamePanel, false);
        Txt("Text", gm.waitingScr);

        GameObject win = Panel("Winning UI", gamePanel, false);
        gm.winningUI = win;
        Txt("Text_Greeting", win);
        Txt("Text_Wins", win);
        Txt("Text_Losses", win);
        GameObject winner = Obj("Winner", win);
        // The three winner panels start hidden, and show lists one only while it is active.
        foreach (string arena in new[] { "Graveyard", "Road", "Forest" }) Panel(arena + " Winner", winner, false);
        winner.AddComponent<Win_character_select>();
        PositionAccArena podium = Obj("Podium", win).AddComponent<PositionAccArena>();
        GameObject podiumSpots = Obj("Podium Spots", podium.gameObject);
        for (int i = 0; i < 4; i++) Obj("Place " + (i + 1), podiumSpots);
        // The layouts stay hidden. Layout a puts its four places at x 0, 30, 60 and 90 and at y 10
        // * a.
        GameObject layouts = Obj("Podium Layouts", gamePanel, false);
        Transform[] templates = new Transform[3];
        for (int a = 0; a < 3; a++)
        {
            templates[a] = Obj("Podium Layout " + a, layouts).transform;
            GameObject places = Obj("Places", templates[a].gameObject);
            for (int i = 0; i < 4; i++) At("Place " + (i + 1), places, 30f * i, 10f * a);
        }
        podium.GravePos = templates[0];
        podium.RoadPos = templates[1];
        podium.ForestPos = templates[2];
        Btn("Main Menu", win, gm.MainMenuForOurPlayer);
        Btn("Replay", win, gm.ReplayForOurPlayer);
    }

    /// <summary>Where a token stands: "start", "square N" of its colour's path, or "home".</summary>
    public string Where(Transform token, Transform[] path)
    {
        int i = Array.FindIndex(path, s => s.position == token.position);
        return i < 0 ? "start" : i == path.Length - 1 ? "home" : "square " + (i + 1);
    }
}
