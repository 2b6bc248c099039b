// One test a job, through the game's scripts in the scene that the start builds.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SocialConnector;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Play;

/// <summary>
/// Each fact drives the game by calling its button handlers directly and advancing frames with Run
/// or Engine.Frame, then checks what is shown, alphas, sprites, the item bar and PlayerPrefs. Start
/// is called again with keepSave: true where a test needs the earlier save.
/// </summary>
public class JobTests
{
    [Fact]
    public void LoadingScreenShowsProgressThenOpensTheGameScene()
    {
        Start(run: false);
        Engine.Reset();
        GameScene.Open();
        var slider = Obj("slider").GetComponent<Slider>();
        var progress = new List<float>();
        // The loop samples the slider once a frame and stops at the game scene or after 100
        // frames, so a load that never finishes fails the assertion below instead of looping
        // forever.
        while (SceneManager.GetActiveScene().name != "Scenes/GameScene" && Time.frameCount < 100)
        {
            Engine.Frame();
            progress.Add(slider.value);
        }
        Assert.Equal("Scenes/GameScene", SceneManager.GetActiveScene().name);
        // Comparing the samples with a sorted copy checks that progress never goes down: 0.2, 0.5,
        // 0.5 passes, but 0.5, 0.2 fails because OrderBy would reorder it.
        Assert.Equal(progress.OrderBy(v => v), progress);
        // A slider that stayed at zero for the whole load fails here.
        Assert.True(progress.Max() >= 0.5f);
        Assert.NotNull(Find<GameManager>());
    }

    [Fact]
    public void GameStartsWithAdsAndTurnButtonsAfterTwoSecondsAndRestoresTheSave()
    {
        // With run: false the frames are advanced by hand below, so the state before the turn
        // buttons appear can be checked.
        var game = Start(run: false);
        Engine.RunUntilIdle(40);   // under two seconds at 24 frames a second
        // 40 frames at 24 a second are about 1.67 seconds, so the right turn button must still be
        // hidden.
        Assert.False(Shown("turnRBtn"));
        Run();
        Assert.True(Shown("turnLBtn") && Shown("turnRBtn"));
        var admob = Find<AdMobManager>();
        Assert.True(admob.bannerShown && admob.interstitialLoaded);
        Assert.True(Find<AdfurikunMovieNativeAdViewUtility>().loaded);
        Assert.StartsWith("market://details?id=", PlayerPrefs.GetString("Android_Review"));

        // Two pickups followed by a restart with keepSave check that the bar comes back from the
        // save in pickup order and that the pickup buttons and images stay hidden.
        game.Btn_R01_Get_MinuteHand_00();
        game.Btn_R01_Get_Hammer_00();
        Start(keepSave: true);
        Assert.Equal(new[] { "Item_MinuteHand_00", "Item_Hammer_00" }, Bar());
        Assert.False(Shown("Btn_Get_MinuteHand_00") || Shown("Image_Get_Hammer_00"));
        // With these two pickups restored, the hint count must be 3.
        Assert.Equal(3, Find<HintManager>().getHintCt());
    }

    [Fact]
    public void TurningWrapsAroundTheFourRoomsAndIgnoresTapsWhileSliding()
    {
        var game = Start();
        // Four right turns go Room01, Room02, Room03 and back to Room00, so the room index wraps
        // from 3 to 0. At each step exactly one of the four rooms is shown.
        foreach (var room in new[] { "Room01", "Room02", "Room03", "Room00" })
        {
            game.turnR();
            Run();
            Assert.Equal(new[] { room }, Enumerable.Range(0, 4).Select(i => "Room0" + i).Where(Shown));
        }
        // No Run comes between the two left turns. From Room00 one turn gives Room03 and two would
        // give Room02, so ending in Room03 means the second tap was ignored while the first slide
        // ran.
        game.turnL();
        game.turnL();
        Run();
        Assert.Equal(new[] { "Room03" }, Enumerable.Range(0, 4).Select(i => "Room0" + i).Where(Shown));
    }

    [Fact]
    public void ZoomingInAndBackAndEnteringAndLeavingTheBasementLabAndAttic()
    {
        var game = Start();
        // Alpha 1 on floor00Zoom00[1] means the zoom view has fully faded in, and the zoom-down
        // button has replaced the turn buttons.
        game.pushZoom00Btn(1);
        Run();
        Assert.Equal(1f, Alpha("floor00Zoom00[1]"));
        Assert.True(Shown("zoomDBtn") && !Shown("turnLBtn"));
        game.zoomDown();
        Run();
        Assert.Equal(0f, Alpha("floor00Zoom00[1]"));
        Assert.True(Shown("turnLBtn") && !Shown("zoomDBtn"));

        // Going down through the basement door shows FloorPanel04 in place of Room03, and zoomDown
        // returns to Room03 with turning restored.
        game.Btn_R03_BaseDoor00_00(); Run();
        game.Btn_R03_GoBase(); Run();
        Assert.True(Alpha("FloorPanel04") == 1f && !Shown("Room03") && Shown("zoomDBtn"));
        game.zoomDown(); Run();
        Assert.True(Alpha("FloorPanel04") == 0f && Shown("Room03") && Shown("turnRBtn"));

        // The lab works the same way, with FloorPanel05 over Room02.
        game.Btn_R02_LabDoor00_00(); Run();
        game.Btn_R02_goLabDoor00_00(); Run();
        Assert.True(Alpha("FloorPanel05") == 1f && !Shown("Room02"));
        game.zoomDown(); Run();
        Assert.True(Alpha("FloorPanel05") == 0f && Shown("Room02"));

        // Three bookshelf steps lead to the attic panel, and floor01Zoom02[0] must have faded out
        // by then.
        game.Btn_R01_BookShelf00_00(); Run();
        game.Btn_R01_BookShelf00_01(); Run();
        game.Btn_R01_BookShelf00_02(); Run();
        game.Btn_R01_AtticRoom00_00(); Run();
        Assert.True(Alpha("FloorPanel06") == 1f && !Shown("Room01") && Alpha("floor01Zoom02[0]") == 0f);
        game.zoomDown(); Run();
        Assert.True(Alpha("FloorPanel06") == 0f && Shown("Room01") && Shown("turnLBtn"));

        // A new game with both lever flags saved reaches the attic with two bookshelf steps
        // instead of three. It needs one right turn first to face Room01.
        game = Start(before: () => { PlayerPrefs.SetInt("setLever00", 1); PlayerPrefs.SetInt("checkLever00", 1); });
        game.turnR(); Run();
        game.Btn_R01_BookShelf00_00(); Run();
        game.Btn_R01_BookShelf00_01(); Run();
        game.Btn_R01_AtticRoom00_00(); Run();
        Assert.True(Alpha("FloorPanel06") == 1f && Alpha("floor01Zoom04[0]") == 0f && Shown("zoomDBtn"));
    }

    [Fact]
    public void ItemsArePickedUpSelectedInspectedInBothLanguagesClosedAndUsedUp()
    {
        // The game starts in Japanese and then in English on the same save, so the inspection text
        // follows the language while the bar comes from the save.
        var game = Start(SystemLanguage.Japanese);
        var items = Find<ItemManager>();
        game.Btn_R01_Get_Hammer_00();
        // The first tap on slot 0 selects the hammer, the second opens its panel and text, and a
        // third closes the panel and the text box together.
        items.pushItemBtn00();
        Assert.Equal("Item_Hammer_00", items.getSelectItemName());
        items.pushItemBtn00();
        Assert.True(Shown("ItemPanel") && Shown("Item_Hammer_00"));
        Assert.Equal("ネイルハンマーだ。", Text("Text"));
        items.pushItemBtn00();
        Assert.False(Shown("ItemPanel") || Shown("TextBox"));

        game = Start(SystemLanguage.English, keepSave: true);
        items = Find<ItemManager>();
        Assert.Equal(new[] { "Item_Hammer_00" }, Bar());
        items.pushItemBtn00();
        items.pushItemBtn00();
        Assert.Equal("It is a nail hammer.", Text("Text"));
        // The close button is the other way to close the panel.
        items.pushCloseBtn();
        Assert.False(Shown("ItemPanel"));

        // Using the selected green crystal on the shelf removes it from the bar and empties item1,
        // the save slot it held after the hammer. It also shows the crystal set in place.
        game.Btn_R02_Get_GreenCrystal_00();
        Select("Item_GreenCrystal_00");
        game.Btn_R03_Shelf00_02();
        Assert.Equal(new[] { "Item_Hammer_00" }, Bar());
        Assert.Equal("", PlayerPrefs.GetString("item1"));
        Assert.True(Shown("Set_GreenCrystal_00"));
    }

    [Fact]
    public void CombiningHandsHammerAndBottleTheUsedInkBottleAndTheBellows()
    {
        var game = Start();
        var items = Find<ItemManager>();
        game.Btn_R01_Get_MinuteHand_00();
        game.Btn_R03_Get_HourHand_00();
        // Two taps on slot 0 open the minute hand's panel, and a tap on slot 1 picks the hour
        // hand. The panel button then merges them into one WatchHands item in the first slot.
        items.pushItemBtn00();
        items.pushItemBtn00();
        items.pushItemBtn01();
        game.Btn_Item_MinuteHand_00();
        Assert.Equal(new[] { "Item_WatchHands_00" }, Bar());
        Assert.True(Shown("Item_WatchHands_00"));
        Assert.Equal("The hands of the watch.", Text("Text"));
        items.closeItemPanel();

        game.Btn_R01_Get_Hammer_00();
        game.Btn_R03_Get_Bottle_00();
        // Hammer on bottle plays over frames, hence Run. The golem arm then takes the place of
        // both items.
        Select("Item_Hammer_00");
        game.Btn_Item_Bottle_00();
        Run();
        Assert.Equal(new[] { "Item_WatchHands_00", "Item_GolemArm_00" }, Bar());
        items.closeItemPanel();

        // The ink bottle used on the paper becomes Item_InkBottle_01, and using that gives the
        // small key. The bar ends with three entries, so the used bottle is gone.
        game.Btn_R00_Get_InkBottle_00();
        game.Btn_R01_Paper00_00(); Run();
        Select("Item_InkBottle_00");
        game.Btn_R01_Paper00_01(); Run();
        Assert.Contains("Item_InkBottle_01", Bar());
        game.Btn_Item_InkBottle_01();
        Assert.Equal(new[] { "Item_WatchHands_00", "Item_GolemArm_00", "Item_SmallKey_00" }, Bar());
        Assert.True(Shown("Item_SmallKey_00"));

        // Each press of the bellows panel button swaps its _00 and _01 images.
        game.Btn_R00_Get_Bellows_00();
        game.Btn_Item_Bellows_00();
        Assert.True(Shown("Item_Bellows_01") && !Shown("Item_Bellows_00"));
        game.Btn_Item_Bellows_01();
        Assert.True(Shown("Item_Bellows_00") && !Shown("Item_Bellows_01"));
    }

    [Fact]
    public void DialPuzzlesOpenOnTheirAnswers()
    {
        var game = Start();
        game.Btn_R01_Clock00_00(); Run();
        // Ten taps on hand 0 and seven on hand 1 set the clock. Run then lets floor01Zoom02[1]
        // fade in.
        for (int i = 0; i < 10; i++) game.Btn_R01_ClockHand(0);
        for (int i = 0; i < 7; i++) game.Btn_R01_ClockHand(1);
        Run();
        // -300 equals ten steps of -30 degrees, matching the ten taps on hand 0.
        Assert.Equal(-300f, Obj("Set_MinuteHand_00").transform.eulerAngles.z);
        Assert.Equal(1f, Alpha("floor01Zoom02[1]"));

        game.Btn_R02_Globe00_00(); Run();
        game.Btn_R02_Globe00_01(); Run();
        // Dial taps wheel 0 twice, wheels 1 and 2 five times each, and wheel 3 seven times, so the
        // last wheel shows digit sprite 7.
        Dial(game.Btn_R01_Globe00Alpha00, 2, 5, 5, 7);
        Assert.Equal("Sp_Globe00_Num[7]", Sprite("Image_Globe00[3]"));
        Assert.Equal(1f, Alpha("R02_Globe00_03"));

        game.Btn_R04_Locker00_00(); Run();
        game.Btn_R04_Locker00_01(); Run();
        // Wheels whose value is 0 are never tapped, so their starting value is part of the answer.
        Dial(game.Btn_R04_Locker00Alpha00, 1, 0, 2, 0);
        Assert.Equal(1f, Alpha("floor04Zoom02[0]"));
        // Solving the locker raises the hint count to 10.
        Assert.Equal(10, Find<HintManager>().getHintCt());

        game.Btn_R06_Box00_00(); Run();
        game.Btn_R06_Box00_02(); Run();
        Dial(game.Btn_R06_Box00Alpha00, 1, 2, 0, 5);
        Assert.Equal(1f, Alpha("floor06Zoom03[0]"));

        game.Btn_R03_ShelfAll00_00(); Run();
        game.Btn_R03_Shelf02_01(); Run();
        // Each of these sixteen wheels is tapped once or not at all.
        Dial(game.Btn_R03_Shelf02, 1, 0, 1, 0, 0, 1, 0, 1, 0, 1, 1, 0, 1, 0, 0, 1);
        Assert.Equal(1f, Alpha("R03_Shelf02_03"));
        // Each solved dial leaves its flag at 1 in PlayerPrefs.
        Assert.All(new[] { "isOkClock", "checkGlobe00", "checkLocker00", "checkBox00", "checkShelf02" },
            flag => Assert.Equal(1, PlayerPrefs.GetInt(flag)));
    }

    /// <summary>Turns each wheel of a dial to its value, then runs the frames.</summary>
    internal static void Dial(Action<int> tap, params int[] values)
    {
        // Wheels are set one after another, wheel 0 first. For example, values 2, 0, 1 give taps
        // on wheel 0, wheel 0 and wheel 2.
        for (int wheel = 0; wheel < values.Length; wheel++)
            for (int i = 0; i < values[wheel]; i++) tap(wheel);
        // Frames run only after every tap, so any opening animation finishes before the test's
        // asserts.
        Run();
    }

    [Fact]
    public void SequencePuzzlesOpenOnTheirOrder()
    {
        var game = Start();
        game.Btn_R03_ShelfAll00_00(); Run();
        game.Btn_R03_Shelf00_01(); Run();
        // Press gives the order of the answer, not tap counts as in Dial: button 3 first, then 1,
        // 2 and 0.
        Press(game.Btn_R03_Shelf00Num00, 3, 1, 2, 0);
        Assert.Equal(1f, Alpha("R03_Shelf00_03"));
        // Opening the first shelf takes the hint count to 7.
        Assert.Equal(7, Find<HintManager>().getHintCt());

        game.Btn_R03_Shelf01_01(); Run();
        Press(game.Btn_R03_BlueCrystal00, 1, 0, 1, 0, 1, 1);
        Assert.Equal(1f, Alpha("R03_Shelf01_03"));

        game.Btn_R01_BookShelf00_00(); Run();
        game.Btn_R01_BookShelf00_01(); Run();
        game.Btn_R01_BookShelf00_02(); Run();
        Press(game.Btn_R01_Lever00Num00, 2, 3, 1, 0);
        // Lever 3 was pressed second and still shows its on sprite after the sequence, so pressed
        // levers stay on.
        Assert.Equal("sp_LeverOn[3]", Sprite("Image_Lever00[3]"));
        Assert.Equal(1f, Alpha("floor01Zoom04[0]"));

        game.Btn_R01_Machine00_00(); Run();
        Press(game.Btn_R01_Machine00, 0, 1, 2, 0, 1, 0, 2);
        Assert.Equal(1f, Alpha("floor01Zoom02[2]"));
        Assert.All(new[] { "checkShelf00", "checkBlueCrystal", "checkLever00", "checkMachine" },
            flag => Assert.Equal(1, PlayerPrefs.GetInt(flag)));
    }

    /// <summary>
    /// Taps each listed button once, in order, and repeats are allowed: 0, 1, 2, 0 taps button 0
    /// twice. Frames run only after the last tap.
    /// </summary>
    internal static void Press(Action<int> tap, params int[] order)
    {
        foreach (int button in order) tap(button);
        Run();
    }

    [Fact]
    public void GobletCabinetIsLiftedAndSwappedIntoOrder()
    {
        var game = Start();
        // Cabinets are placed at x = 0, 100, 200 and 300 and the lift target at y = 50, so each
        // move can be read from positions alone.
        for (int i = 0; i < 4; i++) Obj("Cabinet00Array[" + i + "]").transform.position = new Vector3(100 * i, 0, 0);
        Obj("upTarPosObj00").transform.position = new Vector3(0, 50, 0);
        // A tap with no cabinet lifted raises that cabinet to the target's height, 50.
        game.Btn_R00_CabinetReplace(0);
        Assert.Equal(50f, Obj("Cabinet00Array[0]").transform.position.y);
        game.Btn_R00_CabinetReplace(2);
        game.Btn_R00_CabinetReplace(1);
        game.Btn_R00_CabinetReplace(3);
        game.Btn_R00_CabinetReplace(2);
        game.Btn_R00_CabinetReplace(3);
        Run();
        // The final x values, 300, 200, 0 and 100 for cabinets 0 to 3, are the order that sets
        // isCabinet00OK.
        Assert.Equal(new[] { 300f, 200f, 0f, 100f }, Enumerable.Range(0, 4).Select(i => Obj("Cabinet00Array[" + i + "]").transform.position.x));
        Assert.Equal(1, PlayerPrefs.GetInt("isCabinet00OK"));
        Assert.Equal(1f, Alpha("floor00Zoom03[0]"));
    }

    /// <summary>
    /// These card names are seeded into save slots item0 to item4. Their order here is not the
    /// circle's answer order.
    /// </summary>
    internal static readonly string[] Cards = { "Item_CupCard_00", "Item_MoonCard_00", "Item_StarCard_00", "Item_SunCard_00", "Item_SwordCard_00" };

    [Fact]
    public void MagicCircleTakesCardsBackAndOpensOnTheirOrder()
    {
        var game = Start(before: () => { for (int i = 0; i < 5; i++) PlayerPrefs.SetString("item" + i, Cards[i]); });
        game.Btn_R04_MagicCircle00_00(); Run();
        // The sun card placed in slot 0 is taken back to the bar by a second tap, so a wrong
        // placement can be undone.
        Select("Item_SunCard_00");
        game.Btn_R04_MagicCirclePanel(0);
        Assert.True(Shown("Image_Card[0]"));
        game.Btn_R04_MagicCirclePanel(0);
        Assert.False(Shown("Image_Card[0]"));
        Assert.Contains("Item_SunCard_00", Bar());
        // This is the answer order: cup, moon, sword, star and sun into slots 0 to 4. All five
        // cards are used up, so the bar ends empty.
        foreach (var (card, slot) in new[] { ("Item_CupCard_00", 0), ("Item_MoonCard_00", 1), ("Item_SwordCard_00", 2), ("Item_StarCard_00", 3), ("Item_SunCard_00", 4) })
        {
            Select(card);
            game.Btn_R04_MagicCirclePanel(slot);
        }
        Run();
        Assert.Empty(Bar());
        Assert.Equal(1, PlayerPrefs.GetInt("R04_MagicCircle"));
        Assert.Equal("sp_Room04_01", Sprite("FloorPanel04"));
        Assert.Equal(1f, Alpha("floor04Zoom01[2]"));
    }

    /// <summary>Runs the frames and lists which light turns fully on, in order.</summary>
    internal static List<int> Lights(string field, int count)
    {
        // Order of lights switching on. A repeated index means that light came on again after
        // going off.
        var order = new List<int>();
        // Last frame's on state of each light. A light that stays on is recorded once, and partial
        // alphas during a fade count as off.
        var lit = new bool[count];
        // The do-while always runs at least one frame and stops once Engine.Pending is false.
        do
        {
            Engine.Frame();
            for (int i = 0; i < count; i++)
            {
                bool on = Alpha(field + "[" + i + "]") == 1f;
                if (on && !lit[i]) order.Add(i);
                lit[i] = on;
            }
        } while (Engine.Pending);
        return order;
    }

    [Fact]
    public void GolemEyesAndTelescopeBatsPlayTheirPatterns()
    {
        var game = Start(before: () => PlayerPrefs.SetInt("setGolemArm", 1));
        game.Btn_R03_Golem00_00();
        // The eye pattern equals the blue crystal order pressed in
        // SequencePuzzlesOpenOnTheirOrder, and the telescope pattern below equals the machine
        // order there.
        Assert.Equal(new[] { 1, 0, 1, 0, 1, 1 }, Lights("Image_Golem", 2));
        game.Btn_R06_Telescope00_01();
        Assert.Equal(new[] { 0, 1, 2, 0, 1, 0, 2 }, Lights("Image_Telescope", 3));
    }

    [Fact]
    public void MoviesAfterUsingAnItemEndInTheirItemOrPanel()
    {
        // Items are saved in slots item0 to item4 in list order, using the index paired with each
        // name.
        var game = Start(before: () => new[] { "Item_Hammer_00", "Item_Bellows_00", "Item_Bottle_00", "Item_Broom_00", "Item_SmallKey_00" }
            .Select((item, i) => (item, i)).ToList().ForEach(p => PlayerPrefs.SetString("item" + p.i, p.item)));
        var items = Find<ItemManager>();
        // For each movie: open the zoom, select the item and use it. After 30 frames the movie
        // panel must be up with the movie visible. After the rest of the frames the panel must be
        // gone and the given panel faded in, unless that panel is null.
        void Movie(Action zoom, string item, Action use, string movie, string panel)
        {
            zoom(); Run();
            Select(item);
            use();
            Engine.RunUntilIdle(30);
            Assert.True(Shown("Movie_Panel") && Alpha(movie) > 0f);
            Run();
            Assert.False(Shown("Movie_Panel"));
            if (panel != null) Assert.Equal(1f, Alpha(panel));
            items.closeItemPanel();
        }
        Movie(game.Btn_R00_Painting00_00, "Item_Hammer_00", game.Btn_R00_Painting00_01, "Movie_Picture00", "floor00Zoom01[4]");
        Movie(() => { game.Btn_R02_Globe00_00(); Run(); game.Btn_R02_Globe00_01(); }, "Item_Bellows_00", game.Btn_R02_Globe00_02, "Movie_Globe00", "R02_Globe00_02");
        // The hammer is used directly on the bottle's item button, so no zoom is opened and no
        // panel is checked.
        Movie(() => { }, "Item_Hammer_00", game.Btn_Item_Bottle_00, "Movie_Bottle00", null);
        Assert.Contains("Item_GolemArm_00", Bar());
        Movie(game.Btn_R03_Golem00_00, "Item_GolemArm_00", game.Btn_R03_Golem00_01, "Movie_Golem00", "R03_Golem00_01");
        Assert.DoesNotContain("Item_GolemArm_00", Bar());
        Movie(game.Btn_R00_Cabinet01_01, "Item_Broom_00", game.Btn_R00_Cabinet01_02, "Movie_Cabinet00", "floor00Zoom02[1]");
        Assert.Contains("Item_BlueCrystal_00", Bar());
        // setMatch00 is set here, between movies, before the bellows is used on the pot.
        PlayerPrefs.SetInt("setMatch00", 1);
        Movie(game.Btn_R05_Pot00_00, "Item_Bellows_00", game.Btn_R05_Pot00_02, "Movie_Pot00", "floor05Zoom02[0]");
        Movie(game.Btn_R02_Cage00_00, "Item_SmallKey_00", game.Btn_R02_Cage00_01, "Movie_Cage00", "R02_Cage00_01");
        Assert.Contains("Item_Lever_00", Bar());
        Movie(game.Btn_R06_Box00_00, "Item_Broom_00", game.Btn_R06_Box00_01, "Movie_Box00", "floor06Zoom01[0]");
        Assert.DoesNotContain("Item_Broom_00", Bar());
    }

    [Fact]
    public void TheLastKeyOpensTheDoorAndTheCreditsFollowWithHappyEnd()
    {
        var game = Start(before: () => PlayerPrefs.SetString("item0", "Item_LastKey_00"));
        // Without the key selected, pressing the door leaves HappyEnd at 0.
        game.Btn_R00_Door00_01();
        Assert.Equal(0, PlayerPrefs.GetInt("HappyEnd"));
        Select("Item_LastKey_00");
        game.Btn_R00_Door00_01();
        Run();
        Assert.Equal("CreditScene", SceneManager.GetActiveScene().name);
        Assert.Equal(1, PlayerPrefs.GetInt("HappyEnd"));
        Assert.Equal(1, PlayerPrefs.GetInt("isSetLastKey"));
    }

    [Fact]
    public void BonusRoundStartsSolvedAndEndsAfterTheFiveExtraItems()
    {
        // The last key is saved, but the bonus start must leave the bar empty.
        var game = Start(before: () => { PlayerPrefs.SetInt("BonusGame", 1); PlayerPrefs.SetString("item0", "Item_LastKey_00"); });
        Assert.Empty(Bar());
        Assert.Equal(1, PlayerPrefs.GetInt("R04_MagicCircle"));
        Assert.True(Shown("TextObj00") && !Shown("HintBtnObj") && !Shown("normalTextObj00"));
        Assert.All(Enumerable.Range(0, 5), i => Assert.True(Shown("Btn_Get_ExtraItem_0" + i)));
        game.Btn_R02_Get_ExtraItem_00();
        game.Btn_R03_Get_ExtraItem_01();
        game.Btn_R04_Get_ExtraItem_02();
        game.Btn_R05_Get_ExtraItem_03();
        // isExtraEnd stays 0 after four of the five extra items.
        Assert.Equal(0, PlayerPrefs.GetInt("isExtraEnd"));
        game.Btn_R06_Get_ExtraItem_04();
        Assert.Equal(5, Bar().Length);
        // In the bonus round the door opens with nothing selected.
        game.Btn_R00_Door00_01();
        Run();
        Assert.Equal("CreditScene", SceneManager.GetActiveScene().name);
        Assert.Equal(1, PlayerPrefs.GetInt("BonusEnd"));
    }

    [Fact]
    public void HintIsShownAfterTheRewardedMovieAndClosingBringsTheBannerBack()
    {
        var game = Start();
        var menu = Find<MenuObject>();
        game.Btn_R01_Get_MinuteHand_00();
        game.Btn_R03_Get_HourHand_00();
        menu.hintBtn();
        Assert.True(Shown("HintConfirm"));
        // Accepting the hint hides the banner at once. The hint appears only after the frames run.
        menu.HintYesBtn();
        Assert.False(Find<AdMobManager>().bannerShown);
        Run();
        Assert.True(Shown("hintCanvas"));
        Assert.Equal("Combine what you have.", Text("HintText"));
        menu.hintCloseBtn();
        Assert.False(Shown("hintCanvas"));
        Assert.True(Find<AdMobManager>().bannerShown);
        Assert.Equal(0, PlayerPrefs.GetInt("isHint"));
    }

    [Fact]
    public void MenuOpensAndClosesAroundTheAdsHasVolumeAndGoesToTitle()
    {
        var game = Start(SystemLanguage.Japanese);
        var menu = Find<MenuObject>();
        var ads = AdfurikunUtility.instance.ads;
        // Two right turns face Room02. Opening the menu hides ad 0 and shows ad 1, and the volume
        // canvas hides ad 1 until it closes.
        game.turnR(); Run();
        game.turnR(); Run();
        game.menuOpen();
        Assert.True(Shown("MenuCanvas"));
        Assert.False(ads[0].shown);
        Assert.True(ads[1].shown);
        menu.openVolCanvas();
        Assert.True(Shown("volumeCanvas") && !ads[1].shown);
        menu.closeVolCanvas();
        Assert.True(!Shown("volumeCanvas") && ads[1].shown);
        game.menuClose();
        Assert.False(Shown("MenuCanvas") || ads[1].shown);
        Assert.True(ads[0].shown);
        menu.goTitleBtn();
        Run();
        Assert.Equal("TitleScene", SceneManager.GetActiveScene().name);
        Assert.Equal(0f, Find<FadeManager>().GetComponent<CanvasGroup>().alpha);
    }

    [Fact]
    public void ReviewAndLineLinksOpenByPlatform()
    {
        Start(platform: RuntimePlatform.Android);
        Find<MenuObject>().goReviewBtn();
        // The platform changes between calls. Four calls give only three URLs, so the review
        // button opens nothing on the editor platform.
        Application.platform = RuntimePlatform.IPhonePlayer;
        Find<ReviewBtnObject>().goReviewBtn();
        Application.platform = RuntimePlatform.WindowsEditor;
        Find<MenuObject>().goReviewBtn();
        Find<MenuObject>().LINEBtn();
        Assert.Equal(new[] { PlayerPrefs.GetString("Android_Review"), "https://itunes.apple.com/jp/app/itunes-u/id0000000000?action=write-review",
            "https://line.me/R/ti/p/%40talbemex" }, Application.openedURLs);
    }

    [Fact]
    public void ShareCachesTheIconAndHandsTextAndImageToTheSharePlugin()
    {
        Start();
        // A fresh, uniquely named cache folder makes the first share write the icon itself. The
        // folder is deleted at the end.
        Application.temporaryCachePath = Path.Combine(Path.GetTempPath(), "cache-" + Guid.NewGuid());
        string icon = Path.Combine(Application.temporaryCachePath, "Icon_Android.png");
        Find<MenuObject>().shareBtn();
        Run();
        Assert.Equal(PlayerPrefs.GetString("TwitterText"), SocialConnector.SocialConnector.lastText);
        Assert.Equal(icon, SocialConnector.SocialConnector.lastImagePath);
        // These four bytes begin the PNG signature, so the icon was written as a PNG.
        Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, File.ReadAllBytes(icon).Take(4));
        // After the file is overwritten with one byte, a second share leaves it untouched, so an
        // icon already in the cache is reused.
        File.WriteAllBytes(icon, new byte[] { 1 });
        Find<ShareSystem>().OnPushShare();
        Run();
        Assert.Equal(new byte[] { 1 }, File.ReadAllBytes(icon));
        Assert.Equal(icon, SocialConnector.SocialConnector.lastImagePath);
        Directory.Delete(Application.temporaryCachePath, true);
    }

    [Fact]
    public void VolumesAreRestoredAndSavedEffectsPlayAndTheSliderIsLogged()
    {
        Start(before: () => { PlayerPrefs.SetFloat("SEVol", 0.8f); PlayerPrefs.SetFloat("BGMVol", 0.3f); });
        var sound = Find<SoundManager>();
        Assert.Equal(0.8f, sound.audioSource.volume);
        Assert.Equal(0.3f, sound.bgmSource.volume);
        var log = new StringWriter();
        var console = Console.Out;
        // Console output is captured to read the slider log, and the finally block restores the
        // original writer even if the frame throws.
        Console.SetOut(log);
        try
        {
            sound.BgmSlider.value = 0.7f;
            sound.slider.value = 0.2f;
            Engine.Frame();
        }
        finally { Console.SetOut(console); }
        // The effect slider's value is logged with the prefix "lever". The BGM value is saved to
        // PlayerPrefs, and the effect value reaches the audio source.
        Assert.Contains("lever0.2", log.ToString());
        Assert.Equal(0.7f, PlayerPrefs.GetFloat("BGMVol"));
        Assert.Equal(0.2f, sound.audioSource.volume);
        sound.PlayKnobAudio();
        Assert.Equal("knobAudio", sound.audioSource.clip.name);
        Assert.True(sound.audioSource.isPlaying);
        sound.StopAudioSE();
        Assert.False(sound.audioSource.isPlaying);
    }

    [Fact]
    public void RoomAdIsPlacedOnAndroidAndHiddenAroundZoomsAndTheItemPanel()
    {
        // A 1080 by 2340 screen is set before the game starts so the ad's rectangle can be
        // checked.
        var game = Start(SystemLanguage.Japanese, RuntimePlatform.Android, before: () => { Screen.width = 1080; Screen.height = 2340; });
        game.turnR(); Run();
        game.turnR(); Run();
        var ad = Assert.Single(AdfurikunUtility.instance.ads);
        // The rectangle leaves 33.75 on each side, since 33.75 + 1012.5 + 33.75 = 1080, and its
        // height, 202.5, is a fifth of its width.
        Assert.Equal(new[] { 33.75f, 1777.5f, 1012.5f, 202.5f }, new[] { ad.x, ad.y, ad.width, ad.height });
        // Zooming into the globe hides the room ad, and zooming out shows it again. The item panel
        // hides it the same way.
        game.Btn_R02_Globe00_00(); Run();
        Assert.False(ad.shown);
        game.zoomDown(); Run();
        Assert.True(ad.shown);
        game.Btn_R00_Get_Bellows_00();
        Find<ItemManager>().visibleItemPanel("Item_Bellows_00");
        Assert.False(ad.shown);
        Find<ItemManager>().pushCloseBtn();
        Assert.True(ad.shown);

        game.turnR(); Run();
        game.Btn_R03_ShelfAll00_00(); Run();
        game.zoomDown(); Run();
        var ads = AdfurikunUtility.instance.ads;
        // After turning to Room03 and zooming out of the shelf, three ads exist, with the second
        // shown and the third hidden.
        Assert.True(ads.Count == 3 && ads[1].shown && !ads[2].shown);
    }

    [Fact]
    public void MysteryManagerAcceptsOnlyItsItems()
    {
        Start();
        var mystery = MysteryManager.Instance;
        // Each check accepts its own item and rejects the other one.
        Assert.True(mystery.isZoom_Door_00("Item_DoorKey_00"));
        Assert.False(mystery.isZoom_Door_00("Item_Mugcup_01"));
        Assert.True(mystery.isZoom_Machine_00_Shine("Item_Mugcup_01"));
        Assert.False(mystery.isZoom_Machine_00_Shine("Item_DoorKey_00"));
    }
}
