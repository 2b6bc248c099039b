// The rules that the jobs rest on: puzzle answers and resets, the item button, hint texts, the saved
// game, the rewarded movie's statuses and the ad rectangles.
using System.Linq;
using SocialConnector;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static JobTests;
using static Play;

/// <summary>
/// Each test starts its own scene through Play.Start, which deletes the previous prefs file and
/// points PlayerPrefs at a new one, so no test sees another's saved keys; tests run one at a time
/// because Play and the engine hold static state.
/// </summary>
public class RuleTests
{
    [Fact]
    public void DialsOpenOnlyOnTheirAnswerAndWrapAround()
    {
        // A plain Start builds the scene and runs the engine until idle before returning, so all
        // start-up work has finished before the first tap.
        var game = Start();
        // The globe taps come before the dials, and Run lets whatever they start finish before the
        // clock is touched.
        game.Btn_R02_Globe00_00(); Run();
        game.Btn_R02_Globe00_01(); Run();
        Dial(game.Btn_R01_ClockHand, 22, 6);
        Assert.Equal(0, PlayerPrefs.GetInt("isOkClock"));
        Dial(game.Btn_R01_ClockHand, 0, 1);
        Assert.Equal(1, PlayerPrefs.GetInt("isOkClock"));
        // Once isOkClock is 1, another tap on the hand must leave the hour hand's angle unchanged,
        // so a solved clock stays locked.
        float angle = Obj("Set_HourHand_00").transform.eulerAngles.z;
        game.Btn_R01_ClockHand(1);
        Assert.Equal(angle, Obj("Set_HourHand_00").transform.eulerAngles.z);

        Dial(game.Btn_R01_Globe00Alpha00, 10, 5, 5, 6);
        Assert.Equal("Sp_Globe00_Num[2]", Sprite("Image_Globe00[0]"));
        Assert.Equal(0, PlayerPrefs.GetInt("checkGlobe00"));
        Dial(game.Btn_R01_Globe00Alpha00, 0, 0, 0, 1);
        Assert.Equal(1, PlayerPrefs.GetInt("checkGlobe00"));

        Dial(game.Btn_R04_Locker00Alpha00, 2, 0, 2, 1);
        Assert.Equal(0, PlayerPrefs.GetInt("checkLocker00"));
        Dial(game.Btn_R04_Locker00Alpha00, 2, 0, 0, 2);
        Assert.Equal(1, PlayerPrefs.GetInt("checkLocker00"));

        Dial(game.Btn_R06_Box00Alpha00, 1, 2, 0, 4);
        Assert.Equal(0, PlayerPrefs.GetInt("checkBox00"));
        Dial(game.Btn_R06_Box00Alpha00, 0, 0, 0, 1);
        Assert.Equal(1, PlayerPrefs.GetInt("checkBox00"));

        // The fifteen taps alone leave the shelf unsolved, and only the extra tap on button 15
        // below sets checkShelf02.
        Dial(game.Btn_R03_Shelf02, 3, 0, 1, 0, 0, 1, 0, 1, 0, 1, 1, 0, 1, 0, 0, 0);
        Assert.Equal(0, PlayerPrefs.GetInt("checkShelf02"));
        game.Btn_R03_Shelf02(15);
        Assert.Equal(1, PlayerPrefs.GetInt("checkShelf02"));
    }

    [Fact]
    public void SequencePuzzlesResetAfterAWrongTryOrTheResetButton()
    {
        var game = Start();
        game.Btn_R01_BookShelf00_00(); Run();
        game.Btn_R01_BookShelf00_01(); Run();
        game.Btn_R01_BookShelf00_02(); Run();

        // Two taps on different buttons each hide their button; button 3's button is checked as a
        // sample.
        game.Btn_R03_Shelf00Num00(3);
        game.Btn_R03_Shelf00Num00(1);
        Assert.False(Shown("Button_Shelf00[3]"));
        // The reset button restores both the hidden button and its image's first sprite, which is
        // sp_Shelf[0].
        game.Btn_R03_RestShelf00();
        Assert.True(Shown("Button_Shelf00[3]") && Sprite("Image_Shelf00[3]") == "sp_Shelf[0]");
        // A full wrong order (3,1,0,2) does not solve the puzzle and puts button 0 back with its
        // first sprite, the same state the reset button gives.
        Press(game.Btn_R03_Shelf00Num00, 3, 1, 0, 2);
        Assert.Equal(0, PlayerPrefs.GetInt("checkShelf00"));
        Assert.True(Shown("Button_Shelf00[0]") && Sprite("Image_Shelf00[0]") == "sp_Shelf[0]");
        Press(game.Btn_R03_Shelf00Num00, 3, 1, 2, 0);
        Assert.Equal(1, PlayerPrefs.GetInt("checkShelf00"));

        // Seven quick taps on the same crystal show up to counter image 5. The lock is only
        // released by the delayed reset, which is why Run is needed before the counters are all
        // hidden.
        game.Btn_R03_BlueCrystal00(1);
        game.Btn_R03_BlueCrystal00(1);
        game.Btn_R03_BlueCrystal00(1);
        game.Btn_R03_BlueCrystal00(1);
        game.Btn_R03_BlueCrystal00(1);
        game.Btn_R03_BlueCrystal00(1);
        game.Btn_R03_BlueCrystal00(1);   // locked until the reset 0.4 s later
        Assert.True(Shown("Image_BlueCrystalCt[5]"));
        Run();
        Assert.DoesNotContain(Enumerable.Range(0, 6), i => Shown("Image_BlueCrystalCt[" + i + "]"));
        Press(game.Btn_R03_BlueCrystal00, 1, 0, 1, 0, 1, 1);
        Assert.Equal(1, PlayerPrefs.GetInt("checkBlueCrystal"));

        // A wrong lever order leaves lever 3 showing its off sprite and checkLever00 at 0.
        Press(game.Btn_R01_Lever00Num00, 3, 2, 1, 0);
        Assert.Equal("sp_LeverOff[3]", Sprite("Image_Lever00[3]"));
        Assert.Equal(0, PlayerPrefs.GetInt("checkLever00"));
        // The stray tap on 2 is followed by the reset button, so the next four taps start from an
        // empty sequence and the correct order 2,3,1,0 solves it.
        game.Btn_R01_Lever00Num00(2);
        game.Btn_R01_RestLever00();
        Press(game.Btn_R01_Lever00Num00, 2, 3, 1, 0);
        Assert.Equal(1, PlayerPrefs.GetInt("checkLever00"));

        // A seven-step machine sequence ending in 1 is wrong. Counter image 0 is hidden
        // afterwards, so the count was cleared. The same sequence ending in 2, after a reset,
        // solves it.
        Press(game.Btn_R01_Machine00, 0, 1, 2, 0, 1, 0, 1);
        Assert.Equal(0, PlayerPrefs.GetInt("checkMachine"));
        Assert.False(Shown("Image_MachineCt[0]"));
        game.Btn_R01_Machine00(2);
        game.Btn_R01_RestMachine00();
        Press(game.Btn_R01_Machine00, 0, 1, 2, 0, 1, 0, 2);
        Assert.Equal(1, PlayerPrefs.GetInt("checkMachine"));
    }

    [Fact]
    public void GobletsDroppedBackInPlaceOrOutOfOrderStayClosed()
    {
        var game = Start();
        // The goblet and the lift target are given fixed positions so the return position can be
        // compared exactly.
        Obj("Cabinet00Array[1]").transform.position = new Vector3(100, 20, 0);
        Obj("upTarPosObj00").transform.position = new Vector3(0, 50, 0);
        // Two taps on the same goblet lift it and drop it back, so it must end at its starting
        // position.
        game.Btn_R00_CabinetReplace(1);
        game.Btn_R00_CabinetReplace(1);
        Assert.Equal(new Vector3(100, 20, 0), Obj("Cabinet00Array[1]").transform.position);
        // The order 0,3,1,2 must leave isCabinet00OK at 0.
        game.Btn_R00_CabinetReplace(0);
        game.Btn_R00_CabinetReplace(3);
        game.Btn_R00_CabinetReplace(1);
        game.Btn_R00_CabinetReplace(2);
        Assert.Equal(0, PlayerPrefs.GetInt("isCabinet00OK"));
    }

    [Fact]
    public void MagicCircleWithCardsOutOfOrderOrNoCardStaysClosed()
    {
        // The five card items are saved before the scene is built, so they appear in the bar at
        // start.
        var game = Start(before: () => { for (int i = 0; i < 5; i++) PlayerPrefs.SetString("item" + i, Cards[i]); });
        // With no item selected, the panel tap shows no card.
        game.Btn_R04_MagicCirclePanel(0);
        Assert.False(Shown("Image_Card[0]"));
        for (int slot = 0; slot < 5; slot++)
        {
            // Each card is selected by its sprite name in the bar and placed on the slot with its
            // own index. The bar empties, yet R04_MagicCircle stays 0 and SetStar reads 3.
            Select(Cards[slot]);
            game.Btn_R04_MagicCirclePanel(slot);
        }
        Assert.Empty(Bar());
        Assert.Equal(0, PlayerPrefs.GetInt("R04_MagicCircle"));
        Assert.Equal(3, PlayerPrefs.GetInt("SetStar"));
    }

    [Fact]
    public void ItemButtonSelectsThenOpensThenClosesAndTheBarFillsItsGaps()
    {
        var game = Start();
        var items = Find<ItemManager>();
        game.Btn_R01_Get_Hammer_00();
        game.Btn_R00_Get_Bellows_00();
        // Tapping slot 1 after slot 0 moves the selection: the selected slot is fully opaque and
        // the other dims to 0.4 alpha.
        items.pushItemBtn00();
        items.pushItemBtn01();
        Assert.Equal("Item_Bellows_00", items.getSelectItemName());
        Assert.Equal(0.4f, Obj("ItemListButton[0]").GetComponent<Image>().color.a);
        Assert.Equal(1f, Obj("ItemListButton[1]").GetComponent<Image>().color.a);
        // A second tap on the selected slot opens the item panel with that item's sprite and
        // clears the selection. A third tap closes the panel and clears the sprite.
        items.pushItemBtn01();
        Assert.True(Shown("ItemPanel") && Shown("Item_Bellows_00"));
        Assert.Equal("Item_Bellows_00", Sprite("ItemImagePanel"));
        Assert.Equal("", items.getSelectItemName());
        items.pushItemBtn01();
        Assert.False(Shown("ItemPanel") || Shown("Item_Bellows_00"));
        Assert.Null(Sprite("ItemImagePanel"));

        items.pushItemBtn00();
        // Deleting the selected item clears the selection. The next item picked up fills the freed
        // slot 0, both in the bar and in the saved item0 key.
        items.delItemList("Item_Hammer_00");
        Assert.Equal("", items.getSelectItemName());
        game.Btn_R03_Get_Bottle_00();
        Assert.Equal(new[] { "Item_Bottle_00", "Item_Bellows_00" }, Bar());
        Assert.Equal("Item_Bottle_00", PlayerPrefs.GetString("item0"));
    }

    [Fact]
    public void HintAndAnswerTextsFollowStepLanguageBonusAndTheEnd()
    {
        Start();
        var hints = Find<HintManager>();
        // Before any hint number is set, the text is empty.
        Assert.Equal("", hints.getTextHintOrAns());
        hints.setHintCt(2);
        Assert.Equal(2, PlayerPrefs.GetInt("HintCt"));
        hints.setHintNum(1);
        Assert.Equal("If you use the hands of the watch for the watch, let's look at the symbols on the picture frame.", hints.getTextHintOrAns());
        // Hint counts 28 and 29 reach the last steps: at 29 the hint and the answer share one
        // closing text.
        hints.setHintCt(28);
        hints.setHintNum(2);
        Assert.Equal("Use your key to escape.", hints.getTextHintOrAns());
        hints.setHintCt(29);
        Assert.Equal("It looks like nothing anymore. Let 's leave the room soon.", hints.getAnswerText());
        Assert.Equal("It looks like nothing anymore. Let 's leave the room soon.", hints.getHintText());
        // The language is read again on each call, so switching systemLanguage changes the next
        // text without a restart.
        Application.systemLanguage = SystemLanguage.Japanese;
        Assert.Equal("もう何もないみたい。早く部屋を出よう。", hints.getHintText());
        hints.setHintCt(0);
        Assert.Equal("紙の上と本の間からアイテムを手に入れよう。", hints.getAnswerText());
        // With BonusGame set, the hint and the answer texts differ from the normal ones in both
        // languages.
        PlayerPrefs.SetInt("BonusGame", 1);
        Assert.Equal("どこかに隠された５つのアイテムを探して扉から脱出しよう。", hints.getHintText());
        Assert.Equal("どこかに隠された５つのアイテムを探して部屋から出よう。", hints.getAnswerText());
        Application.systemLanguage = SystemLanguage.English;
        Assert.Equal("Let's get out of the room looking for 5 items hidden somewhere.", hints.getAnswerText());
    }

    [Fact]
    public void SavedGameBringsBackItemsCardsAndRoomPictures()
    {
        // The saved keys are written before the scene is built. item2 and item3 then fill bar
        // slots 0 and 1 in order, with no gaps.
        var game = Start(before: () =>
        {
            PlayerPrefs.SetString("item2", "Item_Herb_00");
            PlayerPrefs.SetInt("Item_Herb_00", 1);
            PlayerPrefs.SetInt("setMatch01", 1);
            PlayerPrefs.SetInt("SetMoon", 2);
            PlayerPrefs.SetString("item3", "Item_CupCard_00");
        });
        Assert.Equal(new[] { "Item_Herb_00", "Item_CupCard_00" }, Bar());
        Assert.False(Shown("Btn_Get_Herb_00"));
        Assert.Null(Sprite("Room01"));
        Assert.True(Shown("Image_Card[1]") && Sprite("Image_Card[1]") == "Sp_Card[1]");

        Select("Item_CupCard_00");
        game.Btn_R04_MagicCirclePanel(0);
        // keepSave saves the current prefs and reuses the same file, so the card placed on panel 0
        // and the newly set setInkBottle00 are both read back at restart.
        Start(keepSave: true, before: () => PlayerPrefs.SetInt("setInkBottle00", 1));
        Assert.Equal("sp_Room01_02", Sprite("Room01"));
        Assert.Equal("Sp_Card[0]", Sprite("Image_Card[0]"));
        // This key is set after the start but before the next one, whose keepSave saves it first,
        // so Room01 moves on to its third sprite.
        PlayerPrefs.SetInt("setFlask01", 1);
        Start(keepSave: true);
        Assert.Equal("sp_Room01_03", Sprite("Room01"));
    }

    [Fact]
    public void RewardedMovieStatusesShowTheTextAndResumeTheMusic()
    {
        var game = Start();
        var menu = Find<MenuObject>();
        var reward = Find<AdfurikunMovieRewardUtility>();
        var admob = Find<AdMobManager>();
        var music = Find<SoundManager>().bgmSource;

        // With an INCOMPLETE result the answer text still appears once the engine has run, and the
        // music, paused while the movie is up, resumes; no interstitial is loaded.
        reward.result = AdfurikunMovieRewardUtility.ADF_MovieStatus.INCOMPLETE;
        menu.AnswerBtn();
        Assert.False(music.isPlaying);
        Run();
        Assert.Equal("Let's get items from on paper and between books", Text("HintText"));
        Assert.True(music.isPlaying);
        Assert.False(admob.interstitialLoaded);

        admob.RequestInterStitial();
        // ETC shows the hint and leaves the requested interstitial loaded. COMPLETE clears it, and
        // getMovieEnd turns true only on the second frame after Run.
        reward.result = AdfurikunMovieRewardUtility.ADF_MovieStatus.ETC;
        menu.HintYesBtn();
        Run();
        Assert.Equal("Look for something that can be used", Text("HintText"));
        Assert.True(admob.interstitialLoaded && music.isPlaying);
        Assert.False(Moviepop.Instance.getMovieEnd());

        reward.result = AdfurikunMovieRewardUtility.ADF_MovieStatus.COMPLETE;
        menu.HintYesBtn();
        Run();
        Assert.False(admob.interstitialLoaded);
        Engine.Frame();   // the end state follows one step a frame
        Assert.False(Moviepop.Instance.getMovieEnd());
        Engine.Frame();
        Assert.True(Moviepop.Instance.getMovieEnd());

        menu.hintCloseBtn();
        // Without a network, the hint canvas shows the Japanese message and the music keeps
        // playing.
        Application.internetReachability = NetworkReachability.NotReachable;
        menu.HintYesBtn();
        Run();
        Assert.StartsWith("ヒントもしくは答えを見る場合は", Text("HintText"));
        Assert.True(Shown("hintCanvas") && music.isPlaying);

        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        // On WindowsEditor the answer appears at once, without Run.
        Application.platform = RuntimePlatform.WindowsEditor;
        menu.AnswerBtn();
        Assert.Equal("Let's get items from on paper and between books", Text("HintText"));
        Application.platform = RuntimePlatform.LinuxPlayer;
        menu.hintCloseBtn();
        // With BonusGame set, the hint shows the bonus text and the banner is shown.
        PlayerPrefs.SetInt("BonusGame", 1);
        menu.HintYesBtn();
        Assert.Equal("Let's escape from the door looking for 5 items hidden somewhere.", Text("HintText"));
        Assert.True(admob.bannerShown);
    }

    /// <summary>
    /// Each side is allowed a tolerance of 0.05, which the rounded iOS values need.
    /// </summary>
    static void Rect(AdfurikunUtility.CustomSizeAd ad, double x, double y, double width, double height)
    {
        Assert.Equal(x, ad.x, 0.05);
        Assert.Equal(y, ad.y, 0.05);
        Assert.Equal(width, ad.width, 0.05);
        Assert.Equal(height, ad.height, 0.05);
    }

    /// <summary>
    /// The 1080×2340 screen replaces Start's 640×1136 before the scene is built.
    /// </summary>
    static GameManager StartWithMenuAdAbove(SystemLanguage language, RuntimePlatform platform) =>
        Start(language, platform, before: () => { Screen.width = 1080; Screen.height = 2340; });

    [Fact]
    public void AdRectanglesAboveAndBelowTheCentreOnAndroidAndIos()
    {
        foreach (var platform in new[] { RuntimePlatform.Android, RuntimePlatform.IPhonePlayer })
        {
            var game = StartWithMenuAdAbove(SystemLanguage.Japanese, platform);
            // Panel 3 sits 300 units above the centre and is 600 by 100.
            Obj("panelObj3").transform.localPosition = new Vector3(0, 300, 0);
            ((RectTransform)Obj("panelObj3").transform).sizeDelta = new Vector2(600, 100);
            game.menuOpen();
            game.menuClose();
            game.turnR(); Run();
            game.turnR(); Run();
            var ads = AdfurikunUtility.instance.ads;
            if (platform == RuntimePlatform.Android)
            {
                // On Android the expected numbers use a scale of 1080/640 = 1.6875: width
                // 600×1.6875 = 1012.5, x = (1080−1012.5)/2 = 33.75, height 100×1.6875 = 168.75, y
                // = 1170 − 300×1.6875 − 168.75/2 = 579.375. The second rectangle matches a
                // 120-tall area centred 420 units below the middle.
                Rect(ads[0], 33.75, 579.375, 1012.5, 168.75);
                Rect(ads[1], 33.75, 1777.5, 1012.5, 202.5);
            }
            else
            {
                // On iOS the scale is 2340/1136 ≈ 2.0599: width ≈ 1235.92, x = (1080−1235.92)/2 ≈
                // −77.96, y ≈ 1170 − 617.96 − 103 = 449.05.
                Rect(ads[0], -77.96, 449.05, 1235.92, 205.99);
                Rect(ads[1], -77.96, 1911.55, 1235.92, 247.18);
            }
        }
        // In English on Android, no rectangle ads are made. The native movie ad plays in the place
        // of the second rectangle instead.
        var english = StartWithMenuAdAbove(SystemLanguage.English, RuntimePlatform.Android);
        english.turnR(); Run();
        english.turnR(); Run();
        var native = Find<AdfurikunMovieNativeAdViewUtility>();
        Assert.True(native.playing);
        Assert.Equal(new[] { 33.75f, 1777.5f, 1012.5f, 202.5f }, new[] { native.x, native.y, native.width, native.height });
        Assert.Empty(AdfurikunUtility.instance.ads);
    }
}
