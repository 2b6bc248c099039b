using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

/// <summary>
/// The public GameObjects, Sprites and arrays below are assigned in the Inspector. The public Btn_*
/// and menu methods are the targets UI buttons call, and the private methods named in Invoke
/// strings are called back by name after a delay.
/// </summary>
public class GameManager : MonoBehaviour {

	//フィールドオブジェクト
	public GameObject[] roomObjects;			//部屋用オブジェクト
	/// <summary>
	/// panelObj00, 01 and 02 are layout rectangles whose local position and RectTransform size are
	/// converted to screen pixels to place ad slots 0, 1 and 2. Slot 0 follows the room object
	/// named Room02, slot 1 follows Room03, and slot 2 follows the R03 shelf views.
	/// </summary>
	public GameObject panelObj00;			//調査#用1部屋１段目オブジェクト
	public GameObject panelObj01;			//調査#用2部屋１段目オブジェクト
	public GameObject panelObj02;			//調査#用3部屋１段目オブジェクト
	/// <summary>
	/// Layout rectangle for ad slot 3, the slot shown while the menu canvas is open or when
	/// showHintNative asks for it.
	/// </summary>
	public GameObject panelObj3;			//調査#1段目オブジェクト

	/// <summary>
	/// Holds the ItemManager component. Start caches it in itemManager, while getItem and delItem
	/// look it up again on every call.
	/// </summary>
	public GameObject ItemManager;			//アイテムマネージャーのインスタンス
	/// <summary>
	/// Receives the saved hint counter in Start and a new counter value after most puzzle steps.
	/// </summary>
	public HintManager hintManager;			//ヒントマネージャーのインスタンス
	public GameObject Text;              	//ゲームオーバー時用テキストオブジェクト
	public GameObject fadeCanvas;           //フェードキャンバスオブジェクト
	public GameObject GameCanvas;			//ゲームキャンバスオブジェクト

    /// <summary>
    /// Set by turnL and turnR to the room being left and the room being entered; setAfterMove
    /// deactivates nowRoomObj once the slide ends.
    /// </summary>
    private GameObject nowRoomObj;			//現在の部屋用オブジェクト
	private GameObject nextRoomObj;			//次の部屋用オブジェクト
	private GameObject fadeInObj;			//フェードインオブジェクト
	/// <summary>
	/// fadeInObj01 to fadeInObj04 remember the panel open at zoom levels 1 to 4 and are assigned in
	/// setFadeInConf; zoomDown fades the one matching nowZoomState back out. After entering the
	/// basement, lab or attic, fadeInObj01 holds that floor panel instead.
	/// </summary>
	private GameObject fadeInObj01;			//チェスト３用オブジェクト
	private GameObject fadeInObj02;			//地下室用オブジェクト
	private GameObject fadeInObj03;			//屋根裏用オブジェクト
	private GameObject fadeInObj04;			//屋根裏用オブジェクト
	private GameObject tmpFadeInObj00;		//一時保管用オブジェクト
	private GameObject tmpFadeInObj01;		//一時保管用オブジェクト
	/// <summary>
	/// Navigation buttons. visibleBtn decides which are shown, and inVisibleBtn hides all three
	/// during fades, cutscenes and delayed panel swaps.
	/// </summary>
	public GameObject turnLBtn;				//左ボタンオブジェクト
	public GameObject turnRBtn;				//右ボタンオブジェクト
	public GameObject zoomDBtn;				//下ボタンオブジェクト
	/// <summary>
	/// Zoom panels grouped by room and variant. The first number is the room: 00 to 03 match
	/// roomNum, and 04, 05 and 06 are opened by the R04, R05 and R06 handlers inside the basement,
	/// lab and attic panels. The second number is a variant; handlers move to a higher variant once
	/// a saved flag shows a step is done. The index inside each array is the object within that
	/// room.
	/// </summary>
	public GameObject[] floor00Zoom00;		//１段目１部屋
	public GameObject[] floor00Zoom01;		//２段目１部屋
	public GameObject[] floor00Zoom02;		//３段目１部屋
	public GameObject[] floor00Zoom03;		//４段目１部屋
	public GameObject[] floor01Zoom00;		//１段目２部屋
	public GameObject[] floor01Zoom01;		//２段目２部屋
	public GameObject[] floor01Zoom02;		//３段目２部屋
	public GameObject[] floor01Zoom03;		//４段目２部屋
	public GameObject[] floor01Zoom04;		//５段目２部屋
	public GameObject[] floor02Zoom00;		//１段目３部屋
	public GameObject[] floor02Zoom01;		//２段目３部屋
	public GameObject[] floor02Zoom02;		//３段目３部屋
	public GameObject[] floor02Zoom03;		//４段目３部屋
	public GameObject[] floor03Zoom00;		//１段目４部屋
	public GameObject[] floor03Zoom01;		//２段目４部屋
	public GameObject[] floor03Zoom02;		//３段目４部屋
	public GameObject[] floor03Zoom03;		//４段目４部屋
	public GameObject[] floor04Zoom00;		//１段目５部屋
	public GameObject[] floor04Zoom01;		//２段目５部屋
	public GameObject[] floor04Zoom02;		//３段目５部屋
	public GameObject[] floor05Zoom00;		//１段目６部屋
	public GameObject[] floor05Zoom01;		//２段目６部屋
	public GameObject[] floor05Zoom02;		//３段目６部屋
	public GameObject[] floor05Zoom03;		//４段目６部屋
	public GameObject[] floor06Zoom00;		//１段目
	public GameObject[] floor06Zoom01;		//２段目
	public GameObject[] floor06Zoom02;		//３段目７部屋
	public GameObject[] floor06Zoom03;		//４段目
	public GameObject[] floor06Zoom04;		//５段目
	/// <summary>
	/// Full-screen floor panels for the basement, lab and attic. Entering fades one in with code 6,
	/// 7 or 8, and leaving fades it out with code 6, 8 or 9; saveLoad and the puzzle handlers also
	/// swap their sprites as steps complete.
	/// </summary>
	public GameObject FloorPanel04;			//フロアパネル
	public GameObject FloorPanel05;			//フロアパネル
	public GameObject FloorPanel06;			//フロアパネル
	public GameObject MenuCanvas;			//メニューキャンバスオブジェクト
	/// <summary>
	/// Backdrop activated before each cutscene chain and deactivated by the chain's endMovie_*
	/// method (or by nextDoor).
	/// </summary>
	public GameObject Movie_Panel;			//ムービー７段目用オブジェクト

	/// <summary>
	/// Cutscene frames. fadeInModule fades each one in with a code from 12 to 38, and setFadeInConf
	/// then schedules the next frame's method by name 1.6 s later. Frames are not faded out one by
	/// one, so later frames stack on earlier ones until the chain's end method deactivates them
	/// all.
	/// </summary>
	public GameObject Movie_Bottle00;		//ムービー
	public GameObject Movie_Bottle01;		//ムービー
	public GameObject Movie_Box00;			//ムービー
	public GameObject Movie_Box01;			//ムービー
	public GameObject Movie_Cabinet00;		//ムービー
	public GameObject Movie_Cabinet01;		//ムービー
	public GameObject Movie_Cage00;			//ムービー
	public GameObject Movie_Cage01;			//ムービー
	/// <summary>
	/// Movie_Cage03 is also blinked by direct tweens in movie_Movie_Cage02 before being faded in
	/// for good.
	/// </summary>
	public GameObject Movie_Cage02;			//ムービー
	public GameObject Movie_Cage03;			//ムービー
	public GameObject Movie_Cage04;			//ムービー
	public GameObject Movie_Cage05;			//ムービー
	public GameObject Movie_Door00;			//ムービー
	public GameObject Movie_Door01;			//ムービー
	public GameObject Movie_Globe00;		//ムービー
	public GameObject Movie_Globe01;		//ムービー
	public GameObject Movie_Golem00;		//ムービー
	public GameObject Movie_Golem01;		//ムービー
	public GameObject Movie_Golem02;		//ムービー
	public GameObject Movie_Picture00;		//ムービー
	public GameObject Movie_Picture01;		//ムービー
	public GameObject Movie_Pot00;			//ムービー
	public GameObject Movie_Pot01;			//ムービー
	public GameObject Movie_Pot02;			//ムービー

    //アドフリ
    private static AdfurikunMovieNativeAdViewUtility adMovieNativeUtil;
    /// <summary>
    /// Cached in Start and used for getSelectItemName checks, which decide whether a tap uses the
    /// currently selected item.
    /// </summary>
    private ItemManager itemManager;		//アイテムマネージャーのインスタンスの格納先
    /// <summary>
    /// Index of the room shown. Only turnL and turnR change it, wrapping at both ends, and
    /// getZoom0Panel and getZoom1Panel map values 0 to 3 onto the floor00 to floor03 arrays.
    /// </summary>
    private int roomNum = 0;				//部屋番号
    /// <summary>
    /// True while a zoom panel is open; visibleBtn then shows only the down button.
    /// </summary>
    private bool isZoomUp = false;			//ズームアップ中か？

    //リストのenum用変数
    public enum zoomState							//該当画面状況enum
    {
        /// <summary>
        /// Values 0 to 5 match the zoom depth. setFadeInConf codes 1 to 5 move to ZOOM1 to ZOOM5,
        /// and setFadeOutConf codes 1 to 5 move one level back.
        /// </summary>
        NORMAL = 0,									//通常位置（引き画面）
        ZOOM1 = 1,									//ズーム１位置
        ZOOM2 = 2,									//ズーム２位置
        ZOOM3 = 3,									//ズーム３位置
        ZOOM4 = 4,									//ズーム４位置
        ZOOM5 = 5									//ズーム５位置
	};
    /// <summary>
    /// zoomDown switches on this value to decide which remembered panel to fade out; Start sets it
    /// to NORMAL.
    /// </summary>
    private zoomState nowZoomState;					//現在のズーム状況
    private zoomState BackZoomState;				//ひとつ前のズーム状況

	//Adfuri Panel
    private bool menuAdfuri0 = false;			//adfuri0隠し用
    private bool menuAdfuri1 = false;			//adfuri1隠し用
    private bool menuAdfuri2 = false;			//adfuri2隠し用
	/// <summary>
	/// Static visibility flags for ad slots 0 to 3. Because they are static, they and the ids below
	/// keep their values when this scene is loaded again in the same process.
	/// </summary>
	public static bool isNowAdfuri00 = false;	//adfuri0オンオフ用
	public static bool isNowAdfuri01 = false;	//adfuri1オンオフ用
    public static bool isNowAdfuri02 = false;	//adfuri2オンオフ用
    public static bool isNowAdfuri3 = false;	//adfuri3オンオフ用
    /// <summary>
    /// Each isFirstAdfuri* flag stays true until that slot's first registration; after that, only
    /// show and hide calls are made with the stored id.
    /// </summary>
    public static bool isFirstAdfuri = true;	//adfuri0最初の登録用
    public static bool isFirstAdfuri01 = true;	//adfuri1最初の登録用
    public static bool isFirstAdfuri02 = true;				//adfuri2最初の登録用
    public static bool isFirstAdfuri3 = true;				//adfuri3最初の登録用
    /// <summary>
    /// Next ad id to hand out. Each first registration copies it into that slot's id and increments
    /// it, so ids follow registration order: entering Room02 first and then opening the menu gives
    /// ad0 = 0 and ad3 = 1.
    /// </summary>
    public static int intAdCt = 0;		//adfuri用のカウント格納場所
    /// <summary>
    /// -1 means the slot has not been registered yet.
    /// </summary>
    public static int ad0 = -1;			//adfuri0用のカウント格納場所
    public static int ad1 = -1;			//adfuri1用のカウント格納場所
    public static int ad2 = -1;			//adfuri2用のカウント格納場所
    public static int ad3 = -1;			//adfuri3用のカウント格納場所

	/// <summary>
	/// Input lock shared by turnL, turnR, zoomDown, fadeOutPanel and fadeInModule. Each acts only
	/// while it is true and clears it; the tween completions (setAfterMove, setFadeOutConf,
	/// setFadeInConf) set it again, so a tap during a slide or fade is ignored. It stays false
	/// until startConf runs.
	/// </summary>
	private bool isMove = false;			//アニメーション中か？
	/// <summary>
	/// Set together with one of isFloor04/05/06 when a door leads into the basement, lab or attic,
	/// and cleared by setFadeOutConf codes 6, 8 and 9 on the way out. While it is set,
	/// getZoom0Panel and getZoom1Panel return null and turnL/turnR leave roomNum unchanged.
	/// </summary>
	private bool isNextStage = false;		//階段に来ているか？
	/// <summary>
	/// The entry handlers set one of these flags at a time. visibleBtn hides the turn buttons while
	/// any is true, and zoomDown uses them to choose which room to reactivate and which floor panel
	/// to leave.
	/// </summary>
	private bool isFloor04 = false;			//地下に来ているか？
	private bool isFloor05 = false;			//１階研究室に来ているか？
	private bool isFloor06 = false;			//屋根裏に来ているか？

	//ゲッタブルアイテム
	public GameObject Btn_Get_ExtraItem_00;

    public GameObject Btn_Get_ExtraItem_01;

    public GameObject Btn_Get_ExtraItem_02;

    public GameObject Btn_Get_ExtraItem_03;

    public GameObject Btn_Get_ExtraItem_04;

    /// <summary>
    /// Image_Get_* objects are the visible pickups, each paired with a Btn_Get_* button. Both are
    /// hidden together when the item is picked up, or in saveLoad when its Item_* flag is already
    /// saved.
    /// </summary>
    public GameObject Image_Get_Bellows_00;

    public GameObject Image_Get_BlueCrystal_00;

    public GameObject Image_Get_Bottle_00;

    public GameObject Image_Get_Broom_00;

    public GameObject Image_Get_CupCard_00;

    public GameObject Image_Get_ExtraItem_00;

    public GameObject Image_Get_ExtraItem_01;

    public GameObject Image_Get_ExtraItem_02;

    public GameObject Image_Get_ExtraItem_03;

    public GameObject Image_Get_ExtraItem_04;

    public GameObject Image_Get_Flask_00;

    public GameObject Image_Get_Goblet_00;

    public GameObject Image_Get_GreenCrystal_00;

    public GameObject Image_Get_Hammer_00;

    public GameObject Image_Get_Herb_00;

    public GameObject Image_Get_HourHand_00;

    public GameObject Image_Get_InkBottle_00;

    public GameObject Image_Get_LastKey_00;

    public GameObject Image_Get_Match_00;

    public GameObject Image_Get_MinuteHand_00;

    public GameObject Image_Get_Mirror_00;

    public GameObject Image_Get_MoonCard_00;

	public GameObject Image_Get_RedCrystal_00;

	public GameObject Image_Get_SmallKey_00;

    public GameObject Image_Get_StarCard_00;

    public GameObject Image_Get_SunCard_00;

    public GameObject Image_Get_SwordCard_00;

    /// <summary>
    /// Set_* objects show an item placed into the scene. Their handlers activate them before the
    /// delayed panel swap, and this class does not hide them again.
    /// </summary>
    public GameObject Set_BlueCrystal_00;

    public GameObject Set_CupCard_00;

    public GameObject Set_Flask_01;

    public GameObject Set_Goblet_00;

    public GameObject Set_GolemArm_00;

    public GameObject Set_GreenCrystal_00;

    public GameObject Set_Lever_00;

    public GameObject Set_Mirror_00;

    public GameObject Set_MoonCard_00;

    public GameObject Set_RedCrystal_00;

    public GameObject Set_StarCard_00;

    public GameObject Set_SunCard_00;

    public GameObject Set_SwordCard_00;

    public GameObject Set_WatchHands_00;

    public GameObject Btn_Get_MinuteHand_00;

	public GameObject Btn_Get_HourHand_00;

	/// <summary>
	/// The sp_Room* sprites and sp_globe04 replace room, floor panel or globe images when a step
	/// completes; saveLoad applies the same swaps from saved flags.
	/// </summary>
	public Sprite sp_Room01_01;

	public GameObject Set_MinuteHand_00;	//アイテムVisible２部屋
	public GameObject Set_HourHand_00;		//アイテムVisible２部屋

	public GameObject Btn_Get_Hammer_00;	//アイテムゲットボタン０部屋
	public GameObject Btn_Get_Bellows_00;	//アイテムゲットボタン０部屋

	public Sprite sp_globe04;

	/// <summary>
	/// Four globe dial images. countGlobe00Num sets each to Sp_Globe00_Num[value], so that array
	/// needs eight sprites for values 0 to 7.
	/// </summary>
	public GameObject[] Image_Globe00;		//制御用オブジェクト３段目３部屋
	public Sprite[] Sp_Globe00_Num;			//スプライト配列
	public GameObject Btn_Get_GreenCrystal_00;		//アイテムゲットボタン２部屋

	/// <summary>
	/// Four shelf lamps and their buttons. A pressed button is hidden and its lamp set to
	/// sp_Shelf[1] until resetShelf00 restores sp_Shelf[0].
	/// </summary>
	public GameObject[] Image_Shelf00;		//制御用オブジェクト３段目４部屋
	public GameObject[] Button_Shelf00;		//制御用オブジェクト３段目４部屋
	public Sprite[] sp_Shelf;				//棚殻交換用立ち絵
	/// <summary>
	/// Position in intShelf00AnsCt that the next press is compared with, from 0 to 3.
	/// </summary>
	private int btnShelf00Count = 0;		//制御用オブジェクト３段目４部屋
	public GameObject Btn_Get_Bottle_00;	//アイテムゲットボタン２部屋
	/// <summary>
	/// Btn_Obj_Item_Bottle_00 and Btn_Obj_Item_Hammer_00 are hidden when the hammer and bottle are
	/// combined, from whichever side the combination started.
	/// </summary>
	public GameObject Btn_Obj_Item_Bottle_00;//２段目４部屋でハンマー使用時用オブジェクト
	public GameObject Btn_Obj_Item_Hammer_00;//２段目４部屋でハンマー使用時用オブジェクト

	public Sprite sp_Room03_01;

	/// <summary>
	/// The two golem images that light in the order given by intGolemAarray.
	/// </summary>
	public GameObject[] Image_Golem;		//制御用オブジェクト２段目４部屋
	/// <summary>
	/// GolemCt is the starting step and is reset to 0 before each showing. isGolem keeps the light
	/// sequence running, and clearing it stops the chain at its next callback.
	/// </summary>
	private int GolemCt = 0;				//制御用オブジェクト２段目４部屋のカウント
	private bool isGolem = false;			//制御用オブジェクト２段目４部屋Loop制御用
	/// <summary>
	/// Four locker dials; Sp_Locker00_Num needs three sprites for values 0 to 2.
	/// </summary>
	public GameObject[] Image_Locker00;		//制御用オブジェクト３段目５部屋
	public Sprite[] Sp_Locker00_Num;		//スプライト配列

	public GameObject Btn_Get_Broom_00;		//アイテムゲットボタン３部屋
	/// <summary>
	/// Progress lamps for the blue crystal sequence. One lamp lights per press at the current step,
	/// so at least six are needed.
	/// </summary>
	public GameObject[] Image_BlueCrystalCt;		//制御用オブジェクト２段目６部屋
	private int btnBlueCrystalCount = 0;	//制御用オブジェクト２段目６部屋
	public GameObject Btn_Get_Match_00;		//アイテムゲットボタン３段目６部屋
	public Sprite sp_Room05_01;

	public Sprite sp_Room05_02;

	public Sprite sp_Room00_01;

	public GameObject Btn_Get_InkBottle_00;	//アイテムゲットボタン１段目２部屋

	public Sprite sp_Room01_02;

	public GameObject Btn_InkBottle_01;		//アイテムゲットボタン１段目２部屋

	public Sprite sp_Room02_01;

	/// <summary>
	/// Four levers. Lever i shows sp_LeverOn[i] when pulled and sp_LeverOff[i] after a reset.
	/// </summary>
	public GameObject[] Image_Lever00;		//制御用オブジェクト２段目２部屋
	public GameObject[] Button_Lever00;		//制御用オブジェクト２段目２部屋
	public Sprite[] sp_LeverOff;			//制御用オブジェクト２段目２部屋
	public Sprite[] sp_LeverOn;				//制御用オブジェクト２段目２部屋

	/// <summary>
	/// btnLever00Count is the step being entered. isBtnLever00Tab blocks pulls during the 0.4 s
	/// before a reset, and isLever00Patarn turns false at the first pull that differs from the
	/// answer.
	/// </summary>
	private int btnLever00Count = 0;		//制御用オブジェクト２段目２部屋カウント用
	private bool isBtnLever00Tab = true;	//制御用オブジェクト２段目２部屋操作用フラグ
	private bool isLever00Patarn = true;	//制御用オブジェクト２段目２部屋クリア用フラグ
	/// <summary>
	/// Levers must be pulled in the order 2, 3, 1, 0; checkLever00Patarn compares each pull with
	/// the entry at the current step.
	/// </summary>
	private int[] intLever00AnsCt = new int[] { 2, 3, 1, 0 };	//回答用配列

	public Sprite sp_Room06_01;

	/// <summary>
	/// Four box dials cycled by countBox00Num; Sp_Box00_Num needs ten sprites for values 0 to 9.
	/// </summary>
	public GameObject[] Image_Box00;		//制御用オブジェクト１段目６部屋
	public Sprite[] Sp_Box00_Num;			//制御用オブジェクト１段目６部屋用スプライト配列

	public GameObject Btn_Get_Goblet_00;	//アイテムゲットボタン３段目７部屋

	/// <summary>
	/// Cabinet objects swapped by Btn_R00_CabinetReplace. upTarPosObj00 only supplies the world y
	/// that a selected cabinet is lifted to.
	/// </summary>
	public GameObject[] Cabinet00Array;		//３Ｄキャビネット格納用配列
	public GameObject upTarPosObj00;		//上昇位置用制御オブジェクト
	/// <summary>
	/// World y of the lifted cabinet before it was raised. It is used to lower that cabinet back,
	/// or to drop the other cabinet into its row.
	/// </summary>
	private float backPos = 0f;				//下降用元ポジション保存用変数
	/// <summary>
	/// NORMAL means no cabinet is lifted; UP means the next tap lowers or swaps. It is not saved,
	/// so it starts at NORMAL on each load.
	/// </summary>
	private Cabinet00State nowCabinet00;    //キャビネット制御用enumの格納場所
	public GameObject Btn_Get_Flask_00;

    public GameObject Btn_Get_Mirror_00;

    public Sprite sp_Room06_02;

    public GameObject Btn_Get_RedCrystal_00;

    /// <summary>
    /// Sixteen book images toggled between Sp_Shelf02_Num[0] and Sp_Shelf02_Num[1].
    /// </summary>
    public GameObject[] Image_Shelf02;		//制御用オブジェクト３段目４部屋

    public Sprite[] Sp_Shelf02_Num;			//制御用オブジェクト３段目４部屋用スプライト配列

	public GameObject Btn_Get_Herb_00;
	public Sprite sp_Room05_03;

	public GameObject Btn_Get_Flask_01;
	public Sprite sp_Room01_03;

	/// <summary>
	/// Three telescope images lit in the order given by intTelescopeAarray; TelescopeCt and
	/// isTelescope work like GolemCt and isGolem.
	/// </summary>
	public GameObject[] Image_Telescope;	//制御用オブジェクト２段目
	private int TelescopeCt = 0;			//制御用オブジェクト２段目のカウント
	private bool isTelescope = false;		//制御用オブジェクト２段目Loop制御用
	/// <summary>
	/// Progress lamps for the clock machine sequence, one per press, so at least seven are needed.
	/// </summary>
	public GameObject[] Image_MachineCt;	//制御用オブジェクト３段目５部屋
	private int btnMachineCount = 0;		//制御用オブジェクト３段目５部屋
	public GameObject Btn_Get_CupCard_00;	//アイテムゲットボタン４部屋

	public GameObject Btn_Get_MoonCard_00;	//アイテムゲットボタン４部屋

	public GameObject Btn_Get_StarCard_00;	//アイテムゲットボタン４部屋

	public GameObject Btn_Get_SunCard_00;	//アイテムゲットボタン４部屋

	public GameObject Btn_Get_SwordCard_00;	//アイテムゲットボタン４部屋
	public Sprite sp_Room04_01;

	/// <summary>
	/// Five magic circle slots. Sp_Card holds the cup, moon, star, sun and sword sprites at indices
	/// 0 to 4, matching codes 1 to 5 in intBlackCt.
	/// </summary>
	public GameObject[] Image_Card;			//制御用オブジェクト２段目４部屋

	public Sprite[] Sp_Card;				//制御用オブジェクト２段目４部屋

	//セーブデータロード
	private bool isSound = true;	//サウンド
								
    //Zoom03
	public GameObject Btn_Get_LastKey_00;   //チェスト３フロアからの鍵

									//オブジェクト配列宣言
	private int[] intHandCt = new int[2];		//ハンドのカウント
	/// <summary>
	/// Per-hand tap counts (index 0 is the minute hand, 1 the hour hand), each from 0 to 11. The
	/// clock is solved when the minute count is 10 and the hour count is 7. These counts are not
	/// saved, so they start at 0 on each load.
	/// </summary>
	private int[] intHandAnsCt = new int[] { 10, 7 };	//ハンドの答え

	/// <summary>
	/// Four globe dials, each from 0 to 7, solved at 2, 5, 5, 7. From a fresh load, tap dial 0
	/// twice, dials 1 and 2 five times each and dial 3 seven times, or any counts that land on the
	/// same values after wrapping.
	/// </summary>
	private int[] intGlobe00Ct = new int[4];	//地球儀のカウント
	private int[] intGlobe00AnsCt = new int[] { 2, 5, 5, 7 };	//地球儀の答え

	/// <summary>
	/// isBtnShelf00Tab blocks presses while a failed attempt waits to reset; isShelf00Patarn stays
	/// true only while every press so far has matched.
	/// </summary>
	private bool isBtnShelf00Tab = true;		//ボタンのタブ広報フラグ
	private bool isShelf00Patarn = true;		//３段目４部屋棚パターン
	/// <summary>
	/// Shelf buttons must be pressed in the order 3, 1, 2, 0.
	/// </summary>
	private int[] intShelf00AnsCt = new int[] { 3, 1, 2, 0 }; //３段目４部屋棚クリアカウント

	/// <summary>
	/// Which golem image (0 or 1) lights at each of the six steps of the sequence.
	/// </summary>
	private int[] intGolemAarray = new int[] { 1, 0, 1, 0, 1, 1 };	//２段目４部屋編成パターン
									//２段目４部屋ゴーレム配列
	private int[] intLocker00Ct = new int[4];	//３段目５部屋窓
	/// <summary>
	/// Locker dials cycle from 0 to 2 and must read 1, 0, 2, 0.
	/// </summary>
	private int[] intLocker00AnsCt = new int[] { 1, 0, 2, 0 };    //３段目５部屋窓クリアパターン

	private bool isBtnBlueCrystalTab = true;			//ボタンのタブ広報フラグ
	private bool isBlueCrystalPatarn = true;			//２段目６部屋棚パターン
	/// <summary>
	/// Six presses of the two blue buttons (0 or 1) in this order open the shelf.
	/// </summary>
	private int[] intBlueCrystalAnsCt = new int[] { 1, 0, 1, 0, 1, 1 }; //３段目４部屋棚クリアカウント

	private int[] intBox00Ct = new int[4];		//１段目６部屋箱
	/// <summary>
	/// Box dials cycle from 0 to 9 and must read 1, 2, 0, 5.
	/// </summary>
	private int[] intBox00AnsCt = new int[] { 1, 2, 0, 5 };    //１段目６部屋箱クリアパターン

	/// <summary>
	/// Entry i is the index of the cabinet currently in button slot i. It starts as the identity
	/// and is solved when it reads 2, 3, 1, 0.
	/// </summary>
	private int[] btnCabinet00Patarn = new int[] { 0, 1, 2, 3 };	//３Ｄキャビネットパターン
	private int[] btnCabinet00AnsPatarn = new int[] { 2, 3, 1, 0 };			//３Ｄキャビネットクリアパターン
	/// <summary>
	/// 99 marks that no cabinet is lifted. selectCabinet00Num is the lifted cabinet's index, and
	/// beforeBtnNum is the button slot it was lifted from.
	/// </summary>
	private int selectCabinet00Num = 99;		//入れ替え先のオブジェクト
	private int beforeBtnNum = 99;              //ひとつ前のオブジェクト

	/// <summary>
	/// Sixteen book toggles, each 0 or 1, solved when they match the answer pattern exactly.
	/// </summary>
	private int[] intShelf02Ct = new int[16];	//１段目７部屋本棚
	private int[] intShelf02AnsCt = new int[] { 1, 0, 1, 0, 0, 1, 0, 1, 0, 1, 1, 0, 1, 0, 0, 1 }; //３段目４部屋棚クリアカウント

	/// <summary>
	/// Order in which the three telescope images light. It holds the same seven values as
	/// intMachineAnsCt, the press order for the clock machine.
	/// </summary>
	private int[] intTelescopeAarray = new int[] { 0, 1, 2, 0, 1, 0, 2 };
	/// <summary>
	/// Same roles as the shelf flags: an input lock during a reset, and whether every press so far
	/// has matched.
	/// </summary>
	private bool isBtnMachineTab = true;		//ボタンのタブ広報フラグ
	private bool isMachinePatarn = true;		//２段目６部屋棚パターン
	private int[] intMachineAnsCt = new int[] { 0, 1, 2, 0, 1, 0, 2 }; //３段目４部屋棚クリアカウント

	/// <summary>
	/// Card code in each of the five circle slots: 0 empty, 1 cup, 2 moon, 3 star, 4 sun, 5 sword.
	/// It is solved at 1, 2, 5, 3, 4, that is cup, moon, sword, star, sun from slot 0.
	/// </summary>
	private int[] intBlackCt = new int[5];		//４段目７部屋黒パターン
	private int[] intBlackAnsCt = new int[] { 1, 2, 5, 3, 4 };    //４段目７部屋黒クリアパターン

	//列挙enum変数
	public enum Cabinet00State			//キャビネット制御用enum
	{
		NORMAL,							//（標準の位置）
		UP								//（上昇位置）
	};

	/// <summary>
	/// Runs once when the scene loads. Order matters: in a bonus game, every completion flag is
	/// written before saveLoad reads them, and input stays locked (isMove false, buttons hidden)
	/// until startConf runs two seconds later.
	/// </summary>
	void Start () {
		//Property周り初期化
		isMove = false;
		// Releases assets left over from the previous scene before this one builds its views.
		Resources.UnloadUnusedAssets();
        //画面ボタン初期化
        inVisibleBtn();
		// vSync is turned off so that the 24 fps target takes effect.
		QualitySettings.vSyncCount = 0;
		Application.targetFrameRate = 24;

		//FadeIn
		fadeCanvas.SetActive(true);
		// Requests the banner and interstitial through the AdMobManager singleton.
		AdMobManager.Instance.RequestBanner();
        AdMobManager.Instance.RequestInterStitial();

        //Adfuriムービー
        adMovieNativeUtil = GameObject.Find("AdfurikunMovieNativeAdViewUtility").GetComponent<AdfurikunMovieNativeAdViewUtility>();
        adMovieNativeUtil.loadMovieNativeAdView();
        //ビュ周り初期化
        nowZoomState = zoomState.NORMAL;

		//ボーナスゲーム解禁チェック
		if (PlayerPrefs.GetInt ("saveDestroy") == 1) {
			PlayerPrefs.SetInt ("start", 1);
		}

		//ヒントマネージャーにセーブ用数値を渡す
		hintManager.setHintCt (PlayerPrefs.GetInt ("HintCt", 0));

		//ItemManager
		itemManager = this.ItemManager.GetComponent<ItemManager> ();

		// Writes three fixed strings under TwitterText, iOS_Review and Android_Review on every
		// start; this class does not read them back.
		PlayerPrefs.SetString("TwitterText", "【脱出ゲーム Witch】 Android版 https://apps.example/witch/android iOS版 https://apps.example/witch/ios #脱出ゲーム #escape #脱出");
		PlayerPrefs.SetString("iOS_Review", "https://itunes.apple.com/jp/app/itunes-u/id0000000000?action=write-review");
		PlayerPrefs.SetString("Android_Review", "market://details?id=com.example.Witch");

		//ボーナスゲームへ
		if (PlayerPrefs.GetInt ("BonusGame") == 1) {
			//コンプリート数値登録
			setBonusStageLoad ();
			// delItem only edits the item list. The Item_LastKey_00 flag set in setBonusStageLoad
			// stays 1, so saveLoad still hides the key's pickup.
			delItem ("Item_LastKey_00");
		}

		//セーブデータ開始
		saveLoad ();

		//時間差で起動
		Invoke ("startConf", 2);
	}

	//遅延してスタートするやつ
	private void startConf(){
		// Ends the start-up lock: shows the navigation buttons for the current state and lets taps
		// through.
		visibleBtn ();
		isMove = true;
	}
		
	//セーブデータロードメソッド
	private void saveLoad(){
		
		//分針
		if(getBoolCheck("Item_MinuteHand_00")){
			// saveLoad mirrors saved flags onto the scene. An Item_* flag means the item was
			// picked up at some point, because delItem does not clear it, so the pickup stays
			// hidden even after the item has been used.
			Btn_Get_MinuteHand_00.SetActive (false);
            Image_Get_MinuteHand_00.SetActive (false);
		}

		//時針
		if(getBoolCheck("Item_HourHand_00")){
			Btn_Get_HourHand_00.SetActive (false);
			Image_Get_HourHand_00.SetActive (false);
		}

		//ハンマー
		if (getBoolCheck("Item_Hammer_00")) {
			Btn_Get_Hammer_00.SetActive(false);
			Image_Get_Hammer_00.SetActive(false);
		}

		//ふいご
		if (getBoolCheck("Item_Bellows_00")) {
			Btn_Get_Bellows_00.SetActive(false);
			Image_Get_Bellows_00.SetActive(false);
		}

		//緑の石
		if (getBoolCheck("Item_GreenCrystal_00")) {
			Btn_Get_GreenCrystal_00.SetActive(false);
			Image_Get_GreenCrystal_00.SetActive(false);
		}

		//腕ボトル
		if(getBoolCheck("Item_Bottle_00")){
			Btn_Get_Bottle_00.SetActive (false);
            Image_Get_Bottle_00.SetActive(false);
		}

		//箒
		if (getBoolCheck("Item_Broom_00")) {
			Btn_Get_Broom_00.SetActive(false);
			Image_Get_Broom_00.SetActive(false);
		}

		//マッチ
		if (getBoolCheck("Item_Match_00")) {
			Btn_Get_Match_00.SetActive(false);
			Image_Get_Match_00.SetActive(false);
		}

		//インクボトル
		if (getBoolCheck("Item_InkBottle_00")) {
			Btn_Get_InkBottle_00.SetActive(false);
			Image_Get_InkBottle_00.SetActive(false);
		}

		//ゴブレット
		if (getBoolCheck("Item_Goblet_00")) {
			Btn_Get_Goblet_00.SetActive(false);
			Image_Get_Goblet_00.SetActive(false);
		}

		//水
		if (getBoolCheck("Item_Flask_00")) {
			Btn_Get_Flask_00.SetActive(false);
			Image_Get_Flask_00.SetActive(false);
		}

		//鏡
		if (getBoolCheck("Item_Mirror_00")) {
			Btn_Get_Mirror_00.SetActive(false);
			Image_Get_Mirror_00.SetActive(false);
		}

		//赤い石
		if (getBoolCheck("Item_RedCrystal_00")) {
            Btn_Get_RedCrystal_00.SetActive(false);
			Image_Get_RedCrystal_00.SetActive(false);
		}

		//薬草
		if (getBoolCheck("Item_Herb_00")) {
            Btn_Get_Herb_00.SetActive(false);
			Image_Get_Herb_00.SetActive(false);
		}

		//聖杯カード
		if (getBoolCheck("Item_CupCard_00")) {
			Btn_Get_CupCard_00.SetActive(false);
			Image_Get_CupCard_00.SetActive(false);
		}
						
		//月カード
		if (getBoolCheck("Item_MoonCard_00")) {
			Btn_Get_MoonCard_00.SetActive(false);
			Image_Get_MoonCard_00.SetActive(false);
		}
						
		//星カード
		if (getBoolCheck("Item_StarCard_00")) {
			Btn_Get_StarCard_00.SetActive(false);
			Image_Get_StarCard_00.SetActive(false);
		}
						
		//太陽カード
		if (getBoolCheck("Item_SunCard_00")){
			Btn_Get_SunCard_00.SetActive(false);
			Image_Get_SunCard_00.SetActive(false);
		}
						
		//剣カード
		if (getBoolCheck("Item_SwordCard_00")) {
			Btn_Get_SwordCard_00.SetActive(false);
			Image_Get_SwordCard_00.SetActive(false);
		}
		//ラス鍵
		if (getBoolCheck("Item_LastKey_00")) {
            Btn_Get_LastKey_00.SetActive(false);
			Image_Get_LastKey_00.SetActive(false);
		}

		//時計時間合わせ
		if (getBoolCheck("setWatchHands")) {
			// Sprite swaps that share a target run in puzzle order, so the latest completed step
			// wins. roomObjects[1] takes sp_Room01_01, then _02 after the ink, then _03 after the
			// flask.
			roomObjects [1].GetComponent<Image> ().sprite = sp_Room01_01;
		}

		//インクをかけた
		if (getBoolCheck("setInkBottle00")) {
			roomObjects [1].GetComponent<Image> ().sprite = sp_Room01_02;
		}
		//フラスコ置いた
		if (getBoolCheck("setFlask01")) {
			roomObjects [1].GetComponent<Image> ().sprite = sp_Room01_03;
		}

		//ゴーレム
		if (getBoolCheck("setGolemArm")) {
			roomObjects [3].GetComponent<Image> ().sprite = sp_Room03_01;
		}

		//魔法陣
		if (getBoolCheck("R04_MagicCircle")) {
			FloorPanel04.GetComponent<Image> ().sprite = sp_Room04_01;
		}

		//ロウソクつけた
		if (getBoolCheck("setMatch00")) {
			// FloorPanel05 follows the same rule: candle lit, then bellows in the pot, then herb,
			// each later check overwriting the earlier sprite.
			FloorPanel05.GetComponent<Image> ().sprite = sp_Room05_01;
		}

		//地球儀にふいごおいた
		if (getBoolCheck("setBellows00")) {
			floor02Zoom00 [2].GetComponent<Image> ().sprite = sp_globe04;
		}

		// Putting the bellows into the pot changes both the lab panel and the room 0 view.
		if (getBoolCheck ("setBellows01")) {
			FloorPanel05.GetComponent<Image> ().sprite = sp_Room05_02;
			roomObjects [0].GetComponent<Image> ().sprite = sp_Room00_01;
		}

		//硝子箱の鍵
		if (getBoolCheck ("setSmallKey00")) {
            roomObjects [2].GetComponent<Image> ().sprite = sp_Room02_01;
		}

		//箒置いた
		if (getBoolCheck ("setBroom01")) {
			// FloorPanel06 shows sp_Room06_01 after the broom and sp_Room06_02 once the red
			// crystal has been taken.
			FloorPanel06.GetComponent<Image> ().sprite = sp_Room06_01;
		}
		//赤い石取った
		if (getBoolCheck ("Item_RedCrystal_00")) {
			FloorPanel06.GetComponent<Image> ().sprite = sp_Room06_02;
		}

		//ハーブおいた
		if (getBoolCheck ("setHerb00")) {
			FloorPanel05.GetComponent<Image> ().sprite = sp_Room05_03;
		}
		//フラスコ取った
		if (getBoolCheck ("getFlask01")) {
			// Only the button is hidden here; this pickup has no separate image object.
			Btn_Get_Flask_01.SetActive (false);
		}

		//聖杯カード
		if (PlayerPrefs.GetInt ("SetCup") > 0) {
			// Set* keys store slot index + 1, with 0 meaning the card is not on the circle. For
			// example, SetCup = 3 puts the cup sprite in slot 2 and sets intBlackCt[2] = 1, so
			// after a reload both the solve check and the take-back tap in
			// Btn_R04_MagicCirclePanel see the card.
			int i = PlayerPrefs.GetInt ("SetCup") - 1;
			Image_Card [i].GetComponent<Image> ().sprite = Sp_Card [0];
			Image_Card [i].GetComponent<Image> ().color = new Color (1, 1, 1, 1);
			intBlackCt [i] = 1;
			Image_Card [i].SetActive (true);
		}

		//月カード
		if (PlayerPrefs.GetInt ("SetMoon") > 0) {
			int i = PlayerPrefs.GetInt ("SetMoon") - 1;
			Image_Card [i].GetComponent<Image> ().sprite = Sp_Card [1];
			Image_Card [i].GetComponent<Image> ().color = new Color (1, 1, 1, 1);
			intBlackCt [i] = 2;
			Image_Card [i].SetActive (true);
		}

		//星カード
		if (PlayerPrefs.GetInt ("SetStar") > 0) {
			int i = PlayerPrefs.GetInt ("SetStar") - 1;
			Image_Card [i].GetComponent<Image> ().sprite = Sp_Card [2];
			Image_Card [i].GetComponent<Image> ().color = new Color (1, 1, 1, 1);
			intBlackCt [i] = 3;
			Image_Card [i].SetActive (true);
		}

		//太陽カード
		if (PlayerPrefs.GetInt ("SetSun") > 0) {
			int i = PlayerPrefs.GetInt ("SetSun") - 1;
			Image_Card [i].GetComponent<Image> ().sprite = Sp_Card [3];
			Image_Card [i].GetComponent<Image> ().color = new Color (1, 1, 1, 1);
			intBlackCt [i] = 4;
			Image_Card [i].SetActive (true);
		}

		//剣カード
		if (PlayerPrefs.GetInt ("SetSword") > 0) {
			int i = PlayerPrefs.GetInt ("SetSword") - 1;
			Image_Card [i].GetComponent<Image> ().sprite = Sp_Card [4];
			Image_Card [i].GetComponent<Image> ().color = new Color (1, 1, 1, 1);
			intBlackCt [i] = 5;
			Image_Card [i].SetActive (true);
		}
	}

	//ボーナスゲームでのロード処理
	private void setBonusStageLoad(){
		
		// Writes every main-game progress and pickup flag as done, so saveLoad then shows the
		// whole house solved; each setBoolCheck call also runs PlayerPrefs.Save. The last key's
		// item-list entry is dropped before the flags are written.
		delItem("Item_LastKey_00");

		//チュートリアルなど初回説明フラグ
		setBoolCheck("firestEight", true);

		//１段目0番地
		setBoolCheck("setWatchHands", true);	//時計の針をはめた

		//１段目１番地
		setBoolCheck("isOkClock", true);		//時計制御が終了したか

		//１段目２番地
		setBoolCheck("setHammer00", true);		//槌で落とし戸開けた

		//１段目３番地
		setBoolCheck("setBellows00", true);		//ふいご挿した

		//２段目２番地
		setBoolCheck("checkGlobe00", true);		//地球儀監視をクリアしたか

		//２段目３番地
		setBoolCheck("setGreenCrystal", true);	//緑の石をセットした

		//２段目４番地
		setBoolCheck("checkShelf00", true);		//棚制御フラグをクリアしたか

		//３段目１番地
		setBoolCheck("setHammerBottle", true);	//腕ボトルハンマー割った

		//３段目２番地
		setBoolCheck("setGolemArm", true);		//剣を持たせた

		//３段目３番地
		setBoolCheck("checkLocker00", true);	//箱窓開けた

		//３段目５番地
		setBoolCheck("setBroom00", true);		//箒で腐食した

		//４段目０番地
		setBoolCheck("setBlueCrystal", true);	//青い石差し込み

		//４段目１番地
		setBoolCheck("checkBlueCrystal", true);	//青い石制御場所チェック

		//４段目２番地
		setBoolCheck("setMatch00", true);		//ろうそくつけた

		//４段目３番地
		setBoolCheck("setMatch01", true);		//レンガに火をつけた
		setBoolCheck("setBellows01", true);		//ベーレス差し込んだ

		//５段目０番地
		setBoolCheck("setInkBottle00", true);	//インクボトル

		//５段目４番地
		setBoolCheck("setSmallKey00", true);	//鍵ボトル

		setBoolCheck("setLever00", true);		//レバー差し込んだ
        setBoolCheck("checkLever00", true);		//レバー制御チェック

        //６段目０番地
		setBoolCheck("setBroom01", true);		//箒おいた

		setBoolCheck("checkBox00", true);		//箱制御チェック
        
        setBoolCheck("setGoblet00", true);		//ゴブレット差し込み

		//６段目１番地
		setBoolCheck("isCabinet00OK", true);	//聖杯縦棚制御チェック
        setBoolCheck("setMirror00", true);		//鏡

		//６段目２番地
		setBoolCheck("setRedCrystal00", true);	//石差し込み

		//６段目３番地
		setBoolCheck("checkShelf02", true);		//ランプ置きチェック

		//６段目４番地
		setBoolCheck("setHerb00", true);        //ハーブはめた
        setBoolCheck("getFlask01", true);		//フラスコ取った
		setBoolCheck("setFlask01", true);       //フラスコ穴に合わせた

		//時計台番地
		setBoolCheck("checkMachine", true);		//時計台制御完了チェック
		setBoolCheck("R04_MagicCircle", true);	//魔法陣カード配置完了チェック

		//アイテム取ったかフラグ
		setBoolCheck("Item_MinuteHand_00", true);
		setBoolCheck("Item_HourHand_00", true);
		setBoolCheck("Item_WatchHands_00", true);
		setBoolCheck("Item_Hammer_00", true);
		setBoolCheck("Item_Bellows_00", true);
		setBoolCheck("Item_Bellows_01", true);
		setBoolCheck("Item_GreenCrystal_00", true);
		setBoolCheck("Item_Bottle_00", true);
		setBoolCheck("Item_GolemArm_00", true);
		setBoolCheck("Item_Broom_00", true);
		setBoolCheck("Item_BlueCrystal_00", true);
		setBoolCheck("Item_Match_00", true);
		setBoolCheck("Item_InkBottle_00", true);
		setBoolCheck("Item_InkBottle_01", true);
		setBoolCheck("Item_SmallKey_00", true);
		setBoolCheck("Item_Lever_00", true);
		setBoolCheck("Item_Goblet_00", true);
		setBoolCheck("Item_Mirror_00", true);
		setBoolCheck("Item_Flask_00", true);
		setBoolCheck("Item_RedCrystal_00", true);
		setBoolCheck("Item_Herb_00", true);
		setBoolCheck("Item_Flask_01", true);
		setBoolCheck("Item_StarCard_00", true);
		setBoolCheck("Item_MoonCard_00", true);
		setBoolCheck("Item_SunCard_00", true);
		setBoolCheck("Item_SwordCard_00", true);
		setBoolCheck("Item_CupCard_00", true);
		setBoolCheck("Item_LastKey_00", true);

        // All five extra pickups are activated first, and then each already collected one is
        // hidden again, so a bonus game resumed later shows only the ones not yet taken.
        Btn_Get_ExtraItem_00.SetActive(true);
        Btn_Get_ExtraItem_01.SetActive(true);
        Btn_Get_ExtraItem_02.SetActive(true);
        Btn_Get_ExtraItem_03.SetActive(true);
        Btn_Get_ExtraItem_04.SetActive(true);
        Image_Get_ExtraItem_00.SetActive(true);
        Image_Get_ExtraItem_01.SetActive(true);
        Image_Get_ExtraItem_02.SetActive(true);
        Image_Get_ExtraItem_03.SetActive(true);
        Image_Get_ExtraItem_04.SetActive(true);

        if (getBoolCheck("Item_ExtraItem_00"))
        {
            Image_Get_ExtraItem_00.SetActive(false);
            Btn_Get_ExtraItem_00.SetActive(false);
        }
        if (getBoolCheck("Item_ExtraItem_01"))
        {
            Image_Get_ExtraItem_01.SetActive(false);
            Btn_Get_ExtraItem_01.SetActive(false);
        }
        if (getBoolCheck("Item_ExtraItem_02"))
        {
            Image_Get_ExtraItem_02.SetActive(false);
            Btn_Get_ExtraItem_02.SetActive(false);
        }
        if (getBoolCheck("Item_ExtraItem_03"))
        {
            Image_Get_ExtraItem_03.SetActive(false);
            Btn_Get_ExtraItem_03.SetActive(false);
        }
        if (getBoolCheck("Item_ExtraItem_04"))
        {
            Image_Get_ExtraItem_04.SetActive(false);
            Btn_Get_ExtraItem_04.SetActive(false);
        }

    }

    //全部のボタンを消しておくやつ
    private void inVisibleBtn(){
        // Hides all navigation so no move can start during a fade, cutscene or delayed panel swap;
        // visibleBtn brings the right buttons back.
        turnLBtn.SetActive (false);
        turnRBtn.SetActive (false);
        zoomDBtn.SetActive (false);
    }

    //ボタンのビジブル管理
    private void visibleBtn(){
		// Chooses buttons from isZoomUp and the floor flags only, and unloads unused assets on
		// each call. In a zoom view, or anywhere in the basement, lab or attic (each a single
		// view), only the down button is shown; otherwise the two turn buttons are shown.
		Resources.UnloadUnusedAssets();
        if (isZoomUp)
        {
            turnLBtn.SetActive(false);
            turnRBtn.SetActive(false);
            zoomDBtn.SetActive(true);
        }
        else
        {
            turnLBtn.SetActive(true);
            turnRBtn.SetActive(true);
            zoomDBtn.SetActive(false);

            //地下室にいるか
            if (isFloor04)
            {
                turnLBtn.SetActive(false);
                turnRBtn.SetActive(false);
                zoomDBtn.SetActive(true);
            }

            //研究室にいるか
            if (isFloor05)
            {
                turnLBtn.SetActive(false);
                turnRBtn.SetActive(false);
                zoomDBtn.SetActive(true);
            }

            //屋根裏にいるか
            if (isFloor06)
            {
                turnLBtn.SetActive(false);
                turnRBtn.SetActive(false);
                zoomDBtn.SetActive(true);
            }
        }
    }

    //アドフリカスタムメニュー閉じるメソッド
    public void menuClose()
    {
        // Undoes menuOpen. Slot 3 is closed if shown, the canvas is hidden, and each room slot
        // recorded by menuOpen is shown again: by native movie outside Japanese system language,
        // or by custom-size ad with the stored id in Japanese.
        SoundManager.Instance.PlayDecisionAudio();

        if (isNowAdfuri3)
        {
            isNowAdfuri3 = false;
            closeAdfuriMovie();
        }
        MenuCanvas.SetActive(false);

        if (menuAdfuri1) {
			isNowAdfuri01 = true;
			menuAdfuri1 = false;
            if (Application.systemLanguage != SystemLanguage.Japanese)
            {
                setAdfuriNativeMovie(panelObj01);
            }else{
                AdfurikunUtility.instance.showCustomSizeAd(ad1);
            }
        }
        if (menuAdfuri0) {
			isNowAdfuri00 = true;
			menuAdfuri0 = false;
            if (Application.systemLanguage != SystemLanguage.Japanese)
            {
                setAdfuriNativeMovie(panelObj00);
            }else{
                AdfurikunUtility.instance.showCustomSizeAd(ad0);
            }
        }
        if (menuAdfuri2) {
			isNowAdfuri02 = true;
			menuAdfuri2 = false;
            if (Application.systemLanguage != SystemLanguage.Japanese)
            {
                setAdfuriNativeMovie(panelObj02);
            }else{
                AdfurikunUtility.instance.showCustomSizeAd(ad2);
            }
        }
    }

    //メニュー開くメソッド
    public void menuOpen()
	{
		// In the editor only the canvas opens, so the ad flags never change there. Otherwise each
		// visible room slot is hidden and recorded in menuAdfuri* for menuClose, and then slot 3
		// is shown over panelObj3 unless it is already flagged as shown.
		SoundManager.Instance.PlayDecisionAudio();
		Resources.UnloadUnusedAssets();

        MenuCanvas.SetActive(true);
        if (Application.isEditor) return;
        if (isNowAdfuri00) {
			isNowAdfuri00 = false;
			menuAdfuri0 = true;
            if (Application.systemLanguage != SystemLanguage.Japanese)
            {
                // On the native path the view is reloaded right after being hidden, the same pair
                // used wherever a native slot is hidden in this class.
                adMovieNativeUtil.hideMovieNativeAdView();
                adMovieNativeUtil.loadMovieNativeAdView();
            }else{
                AdfurikunUtility.instance.hideCustomSizeAd(ad0);
            }
        }
        if (isNowAdfuri01)
        {
            isNowAdfuri01 = false;
            menuAdfuri1 = true;
            if (Application.systemLanguage != SystemLanguage.Japanese)
            {
                adMovieNativeUtil.hideMovieNativeAdView();
                adMovieNativeUtil.loadMovieNativeAdView();
            }else{
                AdfurikunUtility.instance.hideCustomSizeAd(ad1);
            }
        }
        if (isNowAdfuri02)
        {
            isNowAdfuri02 = false;
            menuAdfuri2 = true;
            if (Application.systemLanguage != SystemLanguage.Japanese)
            {
                adMovieNativeUtil.hideMovieNativeAdView();
                adMovieNativeUtil.loadMovieNativeAdView();
            }else{
                AdfurikunUtility.instance.hideCustomSizeAd(ad2);
            }
        }
        if (isNowAdfuri3) return;
        setAdFuriPanel3(panelObj3);
        isNowAdfuri3 = true;
    }

    //isノーアドフリ
    public static bool getFirstAdfuri()
    {
        // Reports only slot 0's first-registration flag; setAdFuriPanel00 uses it to decide
        // between registering and re-showing.
        return isFirstAdfuri;
    }
    public bool getNowAdfuri00()
    {
        return isNowAdfuri00;
    }
    public bool getNowAdfuri01()
    {
        return isNowAdfuri01;
    }
    public bool getNowAdfuri2()
    {
        return isNowAdfuri02;
    }
    public bool getNowAdfuri3()
    {
        return isNowAdfuri3;
    }
    /// <summary>
    /// These setters only change the flag; no ad call is made.
    /// </summary>
    public void setNowAdfuri00(bool isAdfuri00)
    {
        isNowAdfuri00 = isAdfuri00;
    }
    public void setNowAdfuri01(bool isAdfuri01)
    {
        isNowAdfuri01 = isAdfuri01;
    }
    public void setNowAdfuri2(bool isAdfuri2)
    {
        isNowAdfuri02 = isAdfuri2;
    }
    public void setNowAdfuri3(bool isAdfuri3)
    {
        isNowAdfuri3 = isAdfuri3;
    }

    //ネイティブ広告出す
    public void showNative(int intAd)
    {
        // Places and plays the native movie view over the panel for slot 0 to 3; any other value
        // does nothing. It does not set the isNowAdfuri flags.
        switch (intAd)
        {
            case 0:
                setAdfuriNativeMovie(panelObj00);
                break;
            case 1:
                setAdfuriNativeMovie(panelObj01);
                break;
            case 2:
                setAdfuriNativeMovie(panelObj02);
                break;
            case 3:
                setAdfuriNativeMovie(panelObj3);
                break;
        }
    }

    //ネイティブ広告隠す
    public void hideNative()
    {
        // Hides the native movie view and loads a new one.
        adMovieNativeUtil.hideMovieNativeAdView();
        adMovieNativeUtil.loadMovieNativeAdView();
    }

    //アドフリカスタム登録用 panel00
    public void setAdFuriPanel00(GameObject tarObj)
    {
        // The first call per process registers slot 0: it takes the next id from intAdCt, converts
        // panelObj00's layout rect into screen pixels, and passes x, y, width and height to
        // addTest. Later calls only run showCustomSizeAd(ad0), and only when the slot is not
        // already flagged as shown. Nothing happens in the editor.
        Debug.Log("kiteru!");
        if (Application.isEditor) return;

        if (getFirstAdfuri())
        {
            isFirstAdfuri = false;
            ad0 = intAdCt;
            intAdCt += 1;
            float tarPosY = 0;
            float tarPosX = 0;
            float tarHeight = 0;
            float tarWidth = 0;
            // Scale factors from the 640 x 1136 layout to the real screen; the iOS branch scales
            // by height and the Android branch by width.
            float tmpSizeConfH = Screen.height / 1136.0f;
            float tmpSizeConfW = Screen.width / 640.0f;

            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                //Y軸を求める
                tarPosY = (Screen.height / 2);
                // Worked example on a 640 x 1136 screen (scale 1): a panel at local y = -400 with
                // height 100 gives -400 - 568 = -968, plus 50 gives -918, negated to 918. With a
                // centred layout, that is the pixel distance from the screen top to the panel's
                // top edge. Screen.height / 2 is integer division, so an odd height rounds down.
                tarPosY = (tarObj.transform.localPosition.y * tmpSizeConfH) - tarPosY;
                tarPosY = tarPosY + ((tarObj.GetComponent<RectTransform>().sizeDelta.y * tmpSizeConfH) / 2);
                tarPosY = -tarPosY;

                //X軸を求める
                tarPosX = (Screen.width / 2);
                // Same example with local x = 0 and width 600: 320 + 0 - 300 = 20, the left edge
                // in pixels from the screen's left side.
                tarPosX = (tarObj.transform.localPosition.x * tmpSizeConfH) + tarPosX;
                tarPosX = tarPosX - ((tarObj.GetComponent<RectTransform>().sizeDelta.x * tmpSizeConfH) / 2);

                //縦幅横幅求める
                tarHeight = tarObj.GetComponent<RectTransform>().sizeDelta.y * tmpSizeConfH;
                tarWidth = tarObj.GetComponent<RectTransform>().sizeDelta.x * tmpSizeConfH;
            }
            else if (Application.platform == RuntimePlatform.Android)
            {
                Debug.Log("kiteru! Android");
                //Y軸を求める
                tarPosY = (Screen.height / 2);

                // Both branches reduce to height/2 - y*scale - h*scale/2, the same top-edge value
                // as the iOS formula. With the example above at scale 1, 568 + 400 - 50 = 918.
                if (tarObj.transform.localPosition.y >= 0)
                {
                    tarPosY = tarPosY - (tarObj.transform.localPosition.y * tmpSizeConfW);
                    tarPosY = tarPosY - ((tarObj.GetComponent<RectTransform>().sizeDelta.y * tmpSizeConfW) / 2);
                }
                else
                {
                    tarPosY = (tarObj.transform.localPosition.y * tmpSizeConfW) - tarPosY;
                    tarPosY = -tarPosY;
                    tarPosY = tarPosY - ((tarObj.GetComponent<RectTransform>().sizeDelta.y * tmpSizeConfW) / 2);
                }

                //X軸を求める
                tarPosX = (Screen.width / 2);
                tarPosX = (tarObj.transform.localPosition.x * tmpSizeConfW) + tarPosX;
                tarPosX = tarPosX - ((tarObj.GetComponent<RectTransform>().sizeDelta.x * tmpSizeConfW) / 2);

                //縦幅横幅求める
                tarHeight = tarObj.GetComponent<RectTransform>().sizeDelta.y * tmpSizeConfW;
                tarWidth = tarObj.GetComponent<RectTransform>().sizeDelta.x * tmpSizeConfW;
            }
            if (!Application.isEditor)
            {
                isNowAdfuri00 = true;
                AdfurikunUtility.instance.addTest(tarPosX, tarPosY, tarWidth, tarHeight);
            }
        }
        else
        {
            // Already registered: re-show with the stored id only when the flag says the slot is
            // hidden, so repeated arrivals do not repeat the call.
            if (!Application.isEditor)
            {
                if (!isNowAdfuri00)
                {
                    isNowAdfuri00 = true;
                    AdfurikunUtility.instance.showCustomSizeAd(ad0);
                }
            }
        }
    }

    //アドフリカスタム登録用 panel01
    public void setAdFuriPanel01(GameObject tarObj)
    {
        // Same registration and re-show pattern as slot 0, using isFirstAdfuri01, ad1 and
        // isNowAdfuri01; in Japanese system language, moveAfter calls it on arrival in Room03.
        if (Application.isEditor) return;

        if (isFirstAdfuri01)
        {
            isFirstAdfuri01 = false;
            // ad1 gets whichever id is next, so its value depends on which slots were registered
            // before it.
            ad1 = intAdCt;
            intAdCt += 1;

            float tarPosY = 0;
            float tarPosX = 0;
            float tarHeight = 0;
            float tarWidth = 0;
            float tmpSizeConfH = Screen.height / 1136.0f;
            float tmpSizeConfW = Screen.width / 640.0f;

            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                //Y軸を求める
                tarPosY = (Screen.height / 2);
                tarPosY = (tarObj.transform.localPosition.y * tmpSizeConfH) - tarPosY;
                tarPosY = tarPosY + ((tarObj.GetComponent<RectTransform>().sizeDelta.y * tmpSizeConfH) / 2);
                tarPosY = -tarPosY;

                //X軸を求める
                tarPosX = (Screen.width / 2);
                tarPosX = (tarObj.transform.localPosition.x * tmpSizeConfH) + tarPosX;
                tarPosX = tarPosX - ((tarObj.GetComponent<RectTransform>().sizeDelta.x * tmpSizeConfH) / 2);

                //縦幅横幅求める
                tarHeight = tarObj.GetComponent<RectTransform>().sizeDelta.y * tmpSizeConfH;
                tarWidth = tarObj.GetComponent<RectTransform>().sizeDelta.x * tmpSizeConfH;
            }
            else if (Application.platform == RuntimePlatform.Android)
            {
                //Y軸を求める
                tarPosY = (Screen.height / 2);

                if (tarObj.transform.localPosition.y >= 0)
                {
                    tarPosY = tarPosY - (tarObj.transform.localPosition.y * tmpSizeConfW);
                    tarPosY = tarPosY - ((tarObj.GetComponent<RectTransform>().sizeDelta.y * tmpSizeConfW) / 2);
                }
                else
                {
                    tarPosY = (tarObj.transform.localPosition.y * tmpSizeConfW) - tarPosY;
                    tarPosY = -tarPosY;
                    tarPosY = tarPosY - ((tarObj.GetComponent<RectTransform>().sizeDelta.y * tmpSizeConfW) / 2);
                }

                //X軸を求める
                tarPosX = (Screen.width / 2);
                tarPosX = (tarObj.transform.localPosition.x * tmpSizeConfW) + tarPosX;
                tarPosX = tarPosX - ((tarObj.GetComponent<RectTransform>().sizeDelta.x * tmpSizeConfW) / 2);

                //縦幅横幅求める
                tarHeight = tarObj.GetComponent<RectTransform>().sizeDelta.y * tmpSizeConfW;
                tarWidth = tarObj.GetComponent<RectTransform>().sizeDelta.x * tmpSizeConfW;
            }
            if (!Application.isEditor)
            {
                isNowAdfuri01 = true;
                AdfurikunUtility.instance.addTest(tarPosX, tarPosY, tarWidth, tarHeight);
            }
        }
        else
        {
            if (!Application.isEditor)
            {
                if (!isNowAdfuri01)
                {
                    isNowAdfuri01 = true;
                    AdfurikunUtility.instance.showCustomSizeAd(ad1);
                }
            }
        }
    }

    //アドフリカスタム登録用 panel02
    public void setAdFuriPanel02(GameObject tarObj)
    {
        // Same pattern for slot 2 with isFirstAdfuri02, ad2 and isNowAdfuri02, used for the
        // R03_ShelfAll00_00 view.
        if (Application.isEditor) return;

        if (isFirstAdfuri02)
        {
            isFirstAdfuri02 = false;
            ad2 = intAdCt;
            intAdCt += 1;

            float tarPosY = 0;
            float tarPosX = 0;
            float tarHeight = 0;
            float tarWidth = 0;
            float tmpSizeConfH = Screen.height / 1136.0f;
            float tmpSizeConfW = Screen.width / 640.0f;

            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                //Y軸を求める
                tarPosY = (Screen.height / 2);
                tarPosY = (tarObj.transform.localPosition.y * tmpSizeConfH) - tarPosY;
                tarPosY = tarPosY + ((tarObj.GetComponent<RectTransform>().sizeDelta.y * tmpSizeConfH) / 2);
                tarPosY = -tarPosY;

                //X軸を求める
                tarPosX = (Screen.width / 2);
                tarPosX = (tarObj.transform.localPosition.x * tmpSizeConfH) + tarPosX;
                tarPosX = tarPosX - ((tarObj.GetComponent<RectTransform>().sizeDelta.x * tmpSizeConfH) / 2);

                //縦幅横幅求める
                tarHeight = tarObj.GetComponent<RectTransform>().sizeDelta.y * tmpSizeConfH;
                tarWidth = tarObj.GetComponent<RectTransform>().sizeDelta.x * tmpSizeConfH;
            }
            else if (Application.platform == RuntimePlatform.Android)
            {
                //Y軸を求める
                tarPosY = (Screen.height / 2);

                if (tarObj.transform.localPosition.y >= 0)
                {
                    tarPosY = tarPosY - (tarObj.transform.localPosition.y * tmpSizeConfW);
                    tarPosY = tarPosY - ((tarObj.GetComponent<RectTransform>().sizeDelta.y * tmpSizeConfW) / 2);
                }
                else
                {
                    tarPosY = (tarObj.transform.localPosition.y * tmpSizeConfW) - tarPosY;
                    tarPosY = -tarPosY;
                    tarPosY = tarPosY - ((tarObj.GetComponent<RectTransform>().sizeDelta.y * tmpSizeConfW) / 2);
                }

                //X軸を求める
                tarPosX = (Screen.width / 2);
                tarPosX = (tarObj.transform.localPosition.x * tmpSizeConfW) + tarPosX;
                tarPosX = tarPosX - ((tarObj.GetComponent<RectTransform>().sizeDelta.x * tmpSizeConfW) / 2);

                //縦幅横幅求める
                tarHeight = tarObj.GetComponent<RectTransform>().sizeDelta.y * tmpSizeConfW;
                tarWidth = tarObj.GetComponent<RectTransform>().sizeDelta.x * tmpSizeConfW;
            }
            if (!Application.isEditor)
            {
                isNowAdfuri02 = true;
                AdfurikunUtility.instance.addTest(tarPosX, tarPosY, tarWidth, tarHeight);
            }
        }
        else
        {
            if (!Application.isEditor)
            {
                if (!isNowAdfuri02)
                {
                    isNowAdfuri02 = true;
                    AdfurikunUtility.instance.showCustomSizeAd(ad2);
                }
            }
        }
    }

    //アドID情報ゲッター
    public int getAd0()
    {
        // These return the stored ids, which are -1 until the slot has been registered.
        return ad0;
    }
    public int getAd1()
    {
        return ad1;
    }
    public int getAd2()
    {
        return ad2;
    }
    public int getAd3()
    {
        return ad3;
    }

	//アドフリカスタム登録用 panel3
	public void setAdFuriPanel3(GameObject tarObj)
	{
        // Slot 3 follows the same pattern, except that outside Japanese system language both the
        // first call and later re-shows place the native movie over panelObj3 instead of calling
        // addTest or showCustomSizeAd. The first call still takes an id from intAdCt in that case,
        // so slots registered afterwards get the next id.
        if (Application.isEditor)
            return;

        if (isFirstAdfuri3)
		{
			isFirstAdfuri3 = false;
			ad3 = intAdCt;
			intAdCt += 1;

			float tarPosY = 0;
			float tarPosX = 0;
			float tarHeight = 0;
			float tarWidth = 0;
			float tmpSizeConfH = Screen.height / 1136.0f;
			float tmpSizeConfW = Screen.width / 640.0f;

			if (Application.platform == RuntimePlatform.IPhonePlayer) {
				//Y軸を求める
				tarPosY = (Screen.height / 2);
				tarPosY = (tarObj.transform.localPosition.y * tmpSizeConfH) - tarPosY;
				tarPosY = tarPosY + ((tarObj.GetComponent<RectTransform>().sizeDelta.y * tmpSizeConfH) / 2);
				tarPosY = -tarPosY;

				//X軸を求める
				tarPosX = (Screen.width / 2);
				tarPosX = (tarObj.transform.localPosition.x * tmpSizeConfH) + tarPosX;
				tarPosX = tarPosX - ((tarObj.GetComponent<RectTransform>().sizeDelta.x * tmpSizeConfH) / 2);

				//縦幅横幅求める
				tarHeight = tarObj.GetComponent<RectTransform>().sizeDelta.y * tmpSizeConfH;
				tarWidth = tarObj.GetComponent<RectTransform>().sizeDelta.x * tmpSizeConfH;
			} else if (Application.platform == RuntimePlatform.Android) {
				//Y軸を求める
				tarPosY = (Screen.height / 2);

				// As in the other three panel methods, both branches scale by the width ratio.
				if (tarObj.transform.localPosition.y >= 0) {
					tarPosY = tarPosY - (tarObj.transform.localPosition.y * tmpSizeConfW);
					tarPosY = tarPosY - ((tarObj.GetComponent<RectTransform>().sizeDelta.y * tmpSizeConfW)/2);
				} else {
					tarPosY = (tarObj.transform.localPosition.y * tmpSizeConfW) - tarPosY;
					tarPosY = -tarPosY;
					tarPosY = tarPosY - ((tarObj.GetComponent<RectTransform>().sizeDelta.y * tmpSizeConfW)/2);
				}

				//X軸を求める
				tarPosX = (Screen.width / 2);
				tarPosX = (tarObj.transform.localPosition.x * tmpSizeConfW) + tarPosX;
				tarPosX = tarPosX - ((tarObj.GetComponent<RectTransform>().sizeDelta.x * tmpSizeConfW)/2);

				//縦幅横幅求める
				tarHeight = tarObj.GetComponent<RectTransform>().sizeDelta.y * tmpSizeConfW;
				tarWidth = tarObj.GetComponent<RectTransform>().sizeDelta.x * tmpSizeConfW;
			}
            if (!Application.isEditor)
            {
                isNowAdfuri3 = true;
                if (Application.systemLanguage != SystemLanguage.Japanese)
                {
                    setAdfuriNativeMovie(panelObj3);
                }else{
                    AdfurikunUtility.instance.addTest(tarPosX, tarPosY, tarWidth, tarHeight);
                }
            }
		}
		else
		{
            if (!Application.isEditor)
            {
                if (!isNowAdfuri3)
                {
                    isNowAdfuri3 = true;
                    if (Application.systemLanguage != SystemLanguage.Japanese)
                    {
                        setAdfuriNativeMovie(panelObj3);
                    }else{
                        AdfurikunUtility.instance.showCustomSizeAd(ad3);
                    }
                }
            }
		}
	}

	//Movie置くやつ
	public void setAdfuriNativeMovie(GameObject tarObj){
		// Converts the panel's layout rect to pixels with the width ratio only, using the same
		// top-left formula as the iOS branch, then sizes, frames and plays the native movie view.
		// On a 1080 x 1920 screen (scale 1.6875), local y = 300 and height 200 give 960 - 506.25 -
		// 168.75 = 285 from the top and a height of 337.5. Callers set the isNowAdfuri flags; this
		// method does not.
		float tarHeight = 0;
		float tarWidth = 0;
		float tmpSizeConfW = Screen.width / 640.0f;
		float tarPosY = 0;
        float tarPosX = 0;

        //Y軸を求める
        tarPosY = (Screen.height / 2);
		tarPosY = (tarObj.transform.localPosition.y * tmpSizeConfW) - tarPosY;
		tarPosY = tarPosY + ((tarObj.GetComponent<RectTransform>().sizeDelta.y * tmpSizeConfW) / 2);
		tarPosY = -tarPosY;

		//X軸を求める
		tarPosX = (Screen.width / 2);
		tarPosX = (tarObj.transform.localPosition.x * tmpSizeConfW) + tarPosX;
		tarPosX = tarPosX - ((tarObj.GetComponent<RectTransform>().sizeDelta.x * tmpSizeConfW) / 2);

		//縦幅横幅求める
		tarHeight = tarObj.GetComponent<RectTransform>().sizeDelta.y * tmpSizeConfW;
		tarWidth = tarObj.GetComponent<RectTransform>().sizeDelta.x * tmpSizeConfW;

		adMovieNativeUtil.setMovieNativeAdView(tarPosX, tarPosY, tarWidth, tarHeight);
		adMovieNativeUtil.setMovieNativeAdViewFrame(tarPosX, tarPosY, tarWidth, tarHeight);
		adMovieNativeUtil.playMovieNativeAdView();
	}

	//movie消すやつ
	public void closeAdfuriMovie()
	{
		// Closes the menu ad: the native view is hidden and reloaded outside Japanese system
		// language, otherwise slot 3 is hidden by id. Callers clear isNowAdfuri3.
		if (Application.systemLanguage!=SystemLanguage.Japanese) {
			adMovieNativeUtil.hideMovieNativeAdView ();
			adMovieNativeUtil.loadMovieNativeAdView ();
		} else {
			AdfurikunUtility.instance.hideCustomSizeAd (ad3);
		}
	}

	//戻るボタン押したとき用のがんばって止めるMovie消すやつ
	public void closeAdfuriMovieGoTitle()
	{
		// Like closeAdfuriMovie, but the native path also disposes the view's resources between
		// hiding and reloading.
		if (Application.systemLanguage!=SystemLanguage.Japanese) {
			adMovieNativeUtil.hideMovieNativeAdView();
			adMovieNativeUtil.disposeResource();
			adMovieNativeUtil.loadMovieNativeAdView();
		} else {
			AdfurikunUtility.instance.hideCustomSizeAd(ad3);
		}
	}

	//f00のヒントつくるときなんかMovie開いてほしいときあるからそれ用
	public void showHintNative(){
		// Clears slot 3's shown flag first so setAdFuriPanel3 shows the slot again even if it was
		// flagged as visible.
		isNowAdfuri3 = false;
		setAdFuriPanel3 (panelObj3);
	}

	//次の部屋へ（左）ボタンメソッド
	public void turnL(){
		// Slides to the previous room. It runs only while isMove is true and leaves it false until
		// setAfterMove, about 0.3 s later. Room ad slots 0 and 1 are hidden before the slide, and
		// moveAfter decides whether to show one for the new room.
		if(isMove){

			//MovieLoop
			isMove = false;
			SoundManager.Instance.PlaymoveAudio();

			//階段にいる時の処理
			if (isNextStage) {
				// While isNextStage is set, roomNum and the room pair stay as they were after the
				// last rotation, and the same slide is replayed.
				if (isNowAdfuri00) {
					isNowAdfuri00 = false;
					if (Application.systemLanguage!=SystemLanguage.Japanese) {
						adMovieNativeUtil.hideMovieNativeAdView ();
						adMovieNativeUtil.loadMovieNativeAdView ();
					} else {
						AdfurikunUtility.instance.hideCustomSizeAd (ad0);
					}
				}
				if (isNowAdfuri01) {
					isNowAdfuri01 = false;
					if (Application.systemLanguage!=SystemLanguage.Japanese) {
						adMovieNativeUtil.hideMovieNativeAdView ();
						adMovieNativeUtil.loadMovieNativeAdView ();
					} else {
						AdfurikunUtility.instance.hideCustomSizeAd (ad1);
					}
				}
				nextRoomObj.SetActive (true);
				nextRoomObj.transform.localPosition = new Vector3 (-604, 0, 0);
				nowRoomObj.GetComponent<RectTransform> ().DOLocalMoveX (906, 0.3f).OnComplete (() => {setAfterMove();});
				nextRoomObj.GetComponent<RectTransform> ().DOMoveX (0, 0.2f); 
				turnLBtn.GetComponent<RectTransform> ().DOScale (new Vector3 (0.18f, 0.18f, 0f), 0.1f).OnComplete (() => {moveAfter(turnLBtn, nextRoomObj);});
				return;
			}
            else
            {
                //moveLoop
                int tmpRoomNum = roomNum;
				// Wraps backwards: with four rooms, roomNum 0 becomes 3 and 3 becomes 2.
				if (roomNum == 0)
                {
					roomNum = roomObjects.Length - 1;
				}
                else
                {
                    roomNum -= 1;
                }

                nowRoomObj = roomObjects[tmpRoomNum];
                nextRoomObj = roomObjects[roomNum];
            }
            nextRoomObj.SetActive(false);

            //メニュー処理
			if (isNowAdfuri00) {
				isNowAdfuri00 = false;
				if (Application.systemLanguage!=SystemLanguage.Japanese) {
					adMovieNativeUtil.hideMovieNativeAdView ();
					adMovieNativeUtil.loadMovieNativeAdView ();
				} else {
					AdfurikunUtility.instance.hideCustomSizeAd (ad0);
				}
			}
			if (isNowAdfuri01) {
				isNowAdfuri01 = false;
				if (Application.systemLanguage!=SystemLanguage.Japanese) {
					adMovieNativeUtil.hideMovieNativeAdView ();
					adMovieNativeUtil.loadMovieNativeAdView ();
				} else {
					AdfurikunUtility.instance.hideCustomSizeAd (ad1);
				}
			}

			//ムーブ
			nextRoomObj.SetActive(true);
            // The incoming room starts 604 units left of centre in local space. The outgoing room
            // moves to local x 906 over 0.3 s while the incoming one moves to world x 0 in 0.2 s.
            nextRoomObj.transform.localPosition = new Vector3(-604, 0, 0);
            nowRoomObj.GetComponent<RectTransform>().DOLocalMoveX(906,0.3f).OnComplete(()=> { setAfterMove(); });
            nextRoomObj.GetComponent<RectTransform>().DOMoveX(0, 0.2f); 
            // The button grows to 0.18 for 0.1 s; moveAfter shrinks it back to 0.16 and places the
            // new room's ad.
            turnLBtn.GetComponent<RectTransform>().DOScale(new Vector3(0.18f, 0.18f, 0f), 0.1f).OnComplete(()=> { moveAfter(turnLBtn, nextRoomObj); });
		}
	}

	//部屋移動後のボタン表示
	private void setAfterMove(){
		// Runs when the outgoing room finishes its slide: unlocks input and deactivates that room
		// so only the new one stays active.
		isMove = true;
		nowRoomObj.SetActive (false);
	}


	//次の部屋へ（右）ボタンメソッド
	public void turnR(){
		// Mirror of turnL: roomNum moves forward, the incoming room starts at +604 and the
		// outgoing one slides to -906.
		if(isMove){

			//MovieLoop
			isMove = false;
			SoundManager.Instance.PlaymoveAudio();

			//階段にいるかどうか
			if (isNextStage) {
				if (isNowAdfuri00) {
					isNowAdfuri00 = false;
					if (Application.systemLanguage!=SystemLanguage.Japanese) {
						adMovieNativeUtil.hideMovieNativeAdView ();
						adMovieNativeUtil.loadMovieNativeAdView ();
					} else {
						AdfurikunUtility.instance.hideCustomSizeAd (ad0);
					}
				}
				if (isNowAdfuri01) {
					isNowAdfuri01 = false;
					if (Application.systemLanguage!=SystemLanguage.Japanese) {
						adMovieNativeUtil.hideMovieNativeAdView ();
						adMovieNativeUtil.loadMovieNativeAdView ();
					} else {
						AdfurikunUtility.instance.hideCustomSizeAd (ad1);
					}
				}
				nextRoomObj.SetActive (true);
				nextRoomObj.transform.localPosition = new Vector3 (604, 0, 0);
				nowRoomObj.GetComponent<RectTransform> ().DOLocalMoveX (-906, 0.3f).OnComplete (() => {setAfterMove();});
				nextRoomObj.GetComponent<RectTransform> ().DOMoveX (0, 0.2f); 
				turnRBtn.GetComponent<RectTransform> ().DOScale (new Vector3 (0.18f, 0.18f, 0f), 0.1f).OnComplete (() => {moveAfter(turnRBtn, nextRoomObj);});
				return;
			}
            else
            {
                //moveLoop
                int tmpRoomNum = roomNum;
				// Wraps forward: with four rooms, 3 becomes 0.
				if (roomNum == roomObjects.Length-1)
                {
					roomNum = 0;
				}
                else
                {
					roomNum += 1;
				}

				nowRoomObj = roomObjects[tmpRoomNum];
				nextRoomObj = roomObjects[roomNum];
            }
            nextRoomObj.SetActive(false);

            //メニュー処理
			if (isNowAdfuri00) {
				isNowAdfuri00 = false;
				if (Application.systemLanguage!=SystemLanguage.Japanese) {
					adMovieNativeUtil.hideMovieNativeAdView ();
					adMovieNativeUtil.loadMovieNativeAdView ();
				} else {
					AdfurikunUtility.instance.hideCustomSizeAd (ad0);
				}
			}
			if (isNowAdfuri01) {
				isNowAdfuri01 = false;
				if (Application.systemLanguage!=SystemLanguage.Japanese) {
					adMovieNativeUtil.hideMovieNativeAdView ();
					adMovieNativeUtil.loadMovieNativeAdView ();
				} else {
					AdfurikunUtility.instance.hideCustomSizeAd (ad1);
				}
			}

			//ムーブ
			nextRoomObj.SetActive(true);
            nextRoomObj.transform.localPosition = new Vector3(604, 0, 0);
            nowRoomObj.GetComponent<RectTransform>().DOLocalMoveX(-906,0.3f).OnComplete(()=> { setAfterMove(); });
            nextRoomObj.GetComponent<RectTransform>().DOMoveX(0, 0.2f);
            turnRBtn.GetComponent<RectTransform>().DOScale(new Vector3(0.18f, 0.18f, 0f), 0.1f).OnComplete(()=> { moveAfter(turnRBtn, nextRoomObj); });
		}
	}

	//ぬるぬると画面移動するメソッド
	private void moveAfter(GameObject tarBtn, GameObject tarRoomObj){
		// Restores the button size and then, by the name of the room just entered, shows ad slot 0
		// for Room02 or slot 1 for Room03. Outside Japanese system language the flag is set here
		// and the native movie placed directly; in Japanese the setAdFuriPanel methods set the
		// flag and register the slot on first use.
		tarBtn.GetComponent<RectTransform> ().DOScale (new Vector3 (0.16f, 0.16f, 0f), 0.1f);

        Debug.Log("Room?"+tarRoomObj.name);

        if (tarRoomObj.name == "Room02")
        {
			if (Application.systemLanguage!=SystemLanguage.Japanese) {
				isNowAdfuri00 = true;
				setAdfuriNativeMovie(panelObj00);
			} else {
				setAdFuriPanel00(panelObj00);
			}
		}
		if(tarRoomObj.name == "Room03"){
			if (Application.systemLanguage!=SystemLanguage.Japanese) {
				isNowAdfuri01 = true;
				setAdfuriNativeMovie(panelObj01);
			} else {
				setAdFuriPanel01 (panelObj01);
			}
		}
	}

	//ズームストラクチャー追加（下）メソッド
	public void zoomDown(){
		// Steps back one level. For ZOOM1 to ZOOM4 it fades out the panel remembered for that
		// level, passing a code equal to the level, and setFadeOutConf then sets the state one
		// lower. ZOOM5 has no remembered panel, so only the state changes. At NORMAL inside the
		// basement, lab or attic, it reactivates the room hidden on entry and fades the floor
		// panel out with code 6, 8 or 9.
		if(isMove){

			SoundManager.Instance.PlaymoveAudio();
			// Press feedback: the button grows to 0.18 and shrinks back to 0.16, 0.1 s each.
			zoomDBtn.GetComponent<RectTransform> ().DOScale (new Vector3 (0.18f, 0.18f, 0f), 0.1f).OnComplete (()=>{zoomDBtn.GetComponent<RectTransform> ().DOScale (new Vector3 (0.16f, 0.16f, 0f), 0.1f);});

			//サイズズームメソッド
			switch(nowZoomState){
				case zoomState.ZOOM1:
					nowZoomState = zoomState.NORMAL;
					fadeOutPanel(fadeInObj01, 1);
					break;
				case zoomState.ZOOM2:
					nowZoomState = zoomState.ZOOM1;
					fadeOutPanel(fadeInObj02, 2);
					break;
				case zoomState.ZOOM3:
					fadeOutPanel(fadeInObj03, 3);
					nowZoomState = zoomState.ZOOM2;
					break;
				case zoomState.ZOOM4:
					fadeOutPanel(fadeInObj04, 4);
					nowZoomState = zoomState.ZOOM3;
					break;
				case zoomState.ZOOM5:
					nowZoomState = zoomState.ZOOM4;
					break;
				case zoomState.NORMAL:

					// These room indices match the ones deactivated on entry: the basement hides
					// roomObjects[3], the lab [2] and the attic [1]. At NORMAL outside these
					// floors nothing happens.
					if (isFloor04) {
						roomObjects[3].SetActive (true);
						fadeOutPanel (FloorPanel04, 6);
					} else if (isFloor05) {
						roomObjects[2].SetActive (true);
						fadeOutPanel (FloorPanel05, 8);
					} else if (isFloor06) {
						roomObjects[1].SetActive (true);
						fadeOutPanel (FloorPanel06, 9);
					}
					break;
			}
		}
	}

	//フェードアウトさせるメソッド
	public void fadeOutPanel(GameObject tarObj, int zmNum){
		// Fades tarObj to alpha 0 in 0.4 s, after which setFadeOutConf applies the state for
		// zmNum. Before the fade it rebalances the ad slots that fadeInModule hid when the panel
		// opened: code 1 returns to a room view, code 2 returns to a level-1 view, and code 8
		// leaves the lab. Ad calls are skipped in the editor.
		if(isMove){
			isMove = false;

			if (zmNum == 1) {
				if(!Application.isEditor){
					// If slot 1 is flagged as shown when level 1 is left, it is hidden, and when
					// the panel being left is R03_ShelfAll00_00, slot 2 is shown in its place.
					if (isNowAdfuri01) {
						isNowAdfuri01 = false;
						if (Application.systemLanguage!=SystemLanguage.Japanese) {
							adMovieNativeUtil.hideMovieNativeAdView ();
							adMovieNativeUtil.loadMovieNativeAdView ();
						} else {
							AdfurikunUtility.instance.hideCustomSizeAd (ad1);
						}
						if (tarObj.name == "R03_ShelfAll00_00") {
							if (Application.systemLanguage!=SystemLanguage.Japanese) {
								isNowAdfuri02 = true;
								setAdfuriNativeMovie (panelObj02);
							} else {
								setAdFuriPanel02 (panelObj02);
							}
						}
						Resources.UnloadUnusedAssets ();
					} else {
						// Otherwise slot 2 is hidden if shown, and the room's slot comes back when
						// the panel left is one of the named R02 views (slot 0) or R03 views (slot
						// 1).
						if (isNowAdfuri02) {
							isNowAdfuri02 = false;
							if (Application.systemLanguage!=SystemLanguage.Japanese) {
								adMovieNativeUtil.hideMovieNativeAdView ();
								adMovieNativeUtil.loadMovieNativeAdView ();
							} else {
								AdfurikunUtility.instance.hideCustomSizeAd (ad2);
							}
							Resources.UnloadUnusedAssets ();
						}
						if (tarObj.name == "R02_Cage00_00" || tarObj.name == "R02_Drawers00_00" || tarObj.name == "R02_Globe00_00" || tarObj.name == "R02_LabDoor00_00" || tarObj.name == "R02_Cage00_01" || tarObj.name == "R02_Globe00_01" || tarObj.name == "R02_Globe00_02" || tarObj.name == "R02_Globe00_03") {
							isNowAdfuri00 = true;
							if (Application.systemLanguage!=SystemLanguage.Japanese) {
								setAdfuriNativeMovie (panelObj00);
							} else {
								AdfurikunUtility.instance.showCustomSizeAd (ad0);
							}
						}
						if (tarObj.name == "R03_BaseDoor00_00" || tarObj.name == "R03_Book00_00" || tarObj.name == "R03_Golem00_00" || tarObj.name == "R03_ShelfAll00_00" || tarObj.name == "R03_BaseDoor00_01" || tarObj.name == "R03_Book00_01" || tarObj.name == "R03_Golem00_01") {
							Resources.UnloadUnusedAssets ();
							isNowAdfuri01 = true;
							if (Application.systemLanguage!=SystemLanguage.Japanese) {
								setAdfuriNativeMovie (panelObj01);
							} else {
								AdfurikunUtility.instance.showCustomSizeAd (ad1);
							}
						}
					}
				}
			}

			if (zmNum == 2) {
				if(!Application.isEditor){
					// Leaving one of the nine named R03 shelf detail views back to level 1 shows
					// slot 2 again.
					if (tarObj.name == "R03_Shelf00_01" || tarObj.name == "R03_Shelf01_01" || tarObj.name == "R03_Shelf02_01" || tarObj.name == "R03_Shelf00_02" || tarObj.name == "R03_Shelf01_02" || tarObj.name == "R03_Shelf02_02" || tarObj.name == "R03_Shelf00_03" || tarObj.name == "R03_Shelf01_03" || tarObj.name == "R03_Shelf02_03") {
						isNowAdfuri02 = true;
						if (Application.systemLanguage!=SystemLanguage.Japanese) {
							setAdfuriNativeMovie (panelObj02);
						} else {
							AdfurikunUtility.instance.showCustomSizeAd (ad2);
						}
					}
				}
			}

			// Leaving the lab panel hides slot 2 if it is still shown.
			if (zmNum == 8) {
				if (!Application.isEditor) {
					if (isNowAdfuri02) {
						isNowAdfuri02 = false;
						if (Application.systemLanguage!=SystemLanguage.Japanese) {
							adMovieNativeUtil.hideMovieNativeAdView ();
							adMovieNativeUtil.loadMovieNativeAdView ();
						} else {
							AdfurikunUtility.instance.hideCustomSizeAd (ad2);
						}
					}
				}
			}

			//ムーブ
			tarObj.transform.localPosition = new Vector3 (0, 0, 0);
			tarObj.GetComponent<CanvasGroup> ().DOFade (0f, 0.4f).OnComplete (() => {setFadeOutConf(tarObj, zmNum);});
		}
	}

	//フェードアウト後の設定を行う内部メソッド
	private void setFadeOutConf(GameObject tarObj, int zmNum){
		// Runs when a fade-out ends: disables the panel's input, unlocks isMove, and sets the
		// state the code leads back to. Codes 1 to 5 each go one level back toward the room (code
		// 2 to ZOOM1, and so on). Codes 6, 8 and 9 leave the basement, lab or attic: they clear
		// isNextStage and that floor's flag and force the panel in fadeInObj01 (and, for code 9,
		// fadeInObj02) to hidden. It ends with visibleBtn.
		tarObj.GetComponent<CanvasGroup> ().interactable = false;
		tarObj.GetComponent<CanvasGroup> ().blocksRaycasts = false;
		isMove = true;

		//場所によってfadeInparに格納する値を変えておく
		switch (zmNum) {
			case 1:
				isZoomUp = false;
				nowZoomState = zoomState.NORMAL;
				break;
			case 2:
				isZoomUp = true;
				nowZoomState = zoomState.ZOOM1;
				break;
			case 3:
				isZoomUp = true;
				nowZoomState = zoomState.ZOOM2;
				break;
			case 4:
				isZoomUp = true;
				nowZoomState = zoomState.ZOOM3;
				break;
			case 5:
				isZoomUp = true;
				nowZoomState = zoomState.ZOOM4;
				break;
			case 6:
				isZoomUp = false;

				nowZoomState = zoomState.NORMAL;
				isNextStage = false;
				isFloor04 = false;
				fadeInObj01.GetComponent<CanvasGroup> ().interactable = false;
				fadeInObj01.GetComponent<CanvasGroup> ().blocksRaycasts = false;
				fadeInObj01.GetComponent<CanvasGroup> ().alpha = 0f;
				break;
			case 7:

				nowZoomState = zoomState.ZOOM1;
				fadeInObj02.GetComponent<CanvasGroup> ().interactable = false;
				fadeInObj02.GetComponent<CanvasGroup> ().blocksRaycasts = false;
				fadeInObj02.GetComponent<CanvasGroup> ().alpha = 0f;
				break;
			case 8:
				isZoomUp = false;
				nowZoomState = zoomState.NORMAL;
				isNextStage = false;
				isFloor05 = false;

				fadeInObj01.GetComponent<CanvasGroup> ().interactable = false;
				fadeInObj01.GetComponent<CanvasGroup> ().blocksRaycasts = false;
				fadeInObj01.GetComponent<CanvasGroup> ().alpha = 0f;
				break;
			case 9:
				isZoomUp = false;
				nowZoomState = zoomState.NORMAL;
				isNextStage = false;
				isFloor06 = false;

				fadeInObj01.GetComponent<CanvasGroup> ().interactable = false;
				fadeInObj01.GetComponent<CanvasGroup> ().blocksRaycasts = false;
				fadeInObj01.GetComponent<CanvasGroup> ().alpha = 0f;

				fadeInObj02.GetComponent<CanvasGroup> ().interactable = false;
				fadeInObj02.GetComponent<CanvasGroup> ().blocksRaycasts = false;
				fadeInObj02.GetComponent<CanvasGroup> ().alpha = 0f;
				break;
		}
		visibleBtn();
	}

	//フェードインメソッド
	public void fadeInModule(GameObject tarObj, int fadeNum){
		// Opens tarObj by centring it and fading it to alpha 1 in 0.4 s, after which setFadeInConf
		// applies fadeNum. Nothing happens while isMove is false. All three room ad slots are
		// hidden first (except in the editor), and all navigation stays hidden until setFadeInConf
		// or a later step calls visibleBtn.
		if(isMove){
			isMove = false;
			if(!Application.isEditor){
				if (isNowAdfuri00) {
					isNowAdfuri00 = false;
					if (Application.systemLanguage!=SystemLanguage.Japanese) {
						adMovieNativeUtil.hideMovieNativeAdView ();
						adMovieNativeUtil.loadMovieNativeAdView ();
					} else {
						AdfurikunUtility.instance.hideCustomSizeAd (ad0);
					}
				}
				if (isNowAdfuri01) {
					isNowAdfuri01 = false;
					if (Application.systemLanguage!=SystemLanguage.Japanese) {
						adMovieNativeUtil.hideMovieNativeAdView ();
						adMovieNativeUtil.loadMovieNativeAdView ();
					} else {
						AdfurikunUtility.instance.hideCustomSizeAd (ad1);
					}
				}
				if (isNowAdfuri02) {
					isNowAdfuri02 = false;
					if (Application.systemLanguage!=SystemLanguage.Japanese) {
						adMovieNativeUtil.hideMovieNativeAdView ();
						adMovieNativeUtil.loadMovieNativeAdView ();
					} else {
						AdfurikunUtility.instance.hideCustomSizeAd (ad2);
					}
				}
			}

			inVisibleBtn();

			//ムーブ
			tarObj.transform.localPosition = new Vector3 (0, 0, 0);
			tarObj.GetComponent<CanvasGroup>().DOFade(1f, 0.4f).OnComplete(()=> { setFadeInConf(tarObj, fadeNum); });
		}
	}

	//フェードイン後の設定をする内部メソッド
	private void setFadeInConf(GameObject tarObj, int zmNum){
		// Runs when a fade-in ends: enables input on the panel, unlocks isMove, then acts on the
		// code. Codes 1 to 5 open zoom levels 1 to 5, with levels 1 to 4 remembered in fadeInObj01
		// to 04. Codes 6 to 8 enter the basement, lab and attic. Codes 9 to 11 swap the panel at
		// level 1, 2 or 3 for a new one without changing nowZoomState. Codes 12 and up continue a
		// cutscene or run a delayed step.
		tarObj.GetComponent<CanvasGroup> ().interactable = true;
		tarObj.GetComponent<CanvasGroup> ().blocksRaycasts = true;
		isMove = true;

		// Opening R03_ShelfAll00_00 shows ad slot 2, which fadeOutPanel hides again when this view
		// is left.
		if (tarObj.name == "R03_ShelfAll00_00") {
			if (Application.systemLanguage!=SystemLanguage.Japanese) {
				isNowAdfuri02 = true;
				setAdfuriNativeMovie (panelObj02);
			} else {
				setAdFuriPanel02 (panelObj02);
			}
		}

		//場所によってfadeInparに格納する値を変えておく
		switch (zmNum) {
			case 1:
				isZoomUp = true;
				fadeInObj01 = tarObj;
				nowZoomState = zoomState.ZOOM1;
				visibleBtn();
				break;
			case 2:
				isZoomUp = true;
				fadeInObj02 = tarObj;
				nowZoomState = zoomState.ZOOM2;
				visibleBtn();
				if (!isSound) {
					isSound = true;
				}
				break;
			case 3:
				isZoomUp = true;
				fadeInObj03 = tarObj;
				nowZoomState = zoomState.ZOOM3;
				visibleBtn();
				if (!isSound) {
					isSound = true;
				}
				break;
			case 4:
				isZoomUp = true;
				fadeInObj04 = tarObj;
				nowZoomState = zoomState.ZOOM4;
				visibleBtn();
				if (!isSound) {
					isSound = true;
				}
				break;
			case 5:
				isZoomUp = true;
				nowZoomState = zoomState.ZOOM5;
				visibleBtn();
				if (!isSound) {
					isSound = true;
				}
				break;
			// Entering a floor: the room behind is deactivated, the level-1 panel that held the
			// door button is hidden, and the floor panel becomes fadeInObj01 while the state stays
			// NORMAL, so zoomDown from NORMAL leaves the floor. Codes 7 and 8 do the same for
			// roomObjects[2] and roomObjects[1].
			case 6:
				roomObjects[3].SetActive (false);
				fadeInObj01.GetComponent<CanvasGroup> ().interactable = false;
				fadeInObj01.GetComponent<CanvasGroup> ().blocksRaycasts = false;
				fadeInObj01.GetComponent<CanvasGroup> ().alpha = 0f;
				fadeInObj01 = tarObj;
				isZoomUp = false;
				nowZoomState = zoomState.NORMAL;
				visibleBtn();
				break;
			case 7:
				roomObjects[2].SetActive (false);
				fadeInObj01.GetComponent<CanvasGroup> ().interactable = false;
				fadeInObj01.GetComponent<CanvasGroup> ().blocksRaycasts = false;
				fadeInObj01.GetComponent<CanvasGroup> ().alpha = 0f;
				fadeInObj01 = tarObj;
				isZoomUp = false;
				nowZoomState = zoomState.NORMAL;
				visibleBtn();
				break;
			// Code 8 also hides the level-2 panel.
			case 8:
				roomObjects[1].SetActive (false);
				fadeInObj01.GetComponent<CanvasGroup> ().interactable = false;
				fadeInObj01.GetComponent<CanvasGroup> ().blocksRaycasts = false;
				fadeInObj01.GetComponent<CanvasGroup> ().alpha = 0f;

				fadeInObj02.GetComponent<CanvasGroup> ().interactable = false;
				fadeInObj02.GetComponent<CanvasGroup> ().blocksRaycasts = false;
				fadeInObj02.GetComponent<CanvasGroup> ().alpha = 0f;

				// The level-3 panel is only cleared the first time the attic is entered with one
				// opened since the start; "firestEight" is saved so this never happens again.
				if(getBoolCheck("firestEight") == false && fadeInObj03 != null){
					setBoolCheck("firestEight", true);

					fadeInObj03.GetComponent<CanvasGroup> ().interactable = false;
					fadeInObj03.GetComponent<CanvasGroup> ().blocksRaycasts = false;
					fadeInObj03.GetComponent<CanvasGroup> ().alpha = 0f;
				}

				fadeInObj01 = tarObj;
				isZoomUp = false;
				nowZoomState = zoomState.NORMAL;
				visibleBtn();
				break;
			// Swaps the level-1 panel: the old one is hidden and tarObj takes its place, so
			// zoomDown still returns to the room. For example, after the clock is solved,
			// Btn_R01_Clock00_02 replaces the unsolved clock view with floor01Zoom02[1] this way.
			// Codes 10 and 11 swap the level-2 and level-3 panels in the same way.
			case 9:
				fadeInObj01.GetComponent<CanvasGroup> ().interactable = false;
				fadeInObj01.GetComponent<CanvasGroup> ().blocksRaycasts = false;
				fadeInObj01.GetComponent<CanvasGroup> ().alpha = 0f;
				fadeInObj01 = tarObj;
				isZoomUp = true;
				visibleBtn();
				break;
			case 10:
				fadeInObj02.GetComponent<CanvasGroup> ().interactable = false;
				fadeInObj02.GetComponent<CanvasGroup> ().blocksRaycasts = false;
				fadeInObj02.GetComponent<CanvasGroup> ().alpha = 0f;
				fadeInObj02 = tarObj;
				isZoomUp = true;
				visibleBtn();
				break;
			case 11:
				fadeInObj03.GetComponent<CanvasGroup> ().interactable = false;
				fadeInObj03.GetComponent<CanvasGroup> ().blocksRaycasts = false;
				fadeInObj03.GetComponent<CanvasGroup> ().alpha = 0f;
				fadeInObj03 = tarObj;
				isZoomUp = true;
				visibleBtn();
				break;
			// Codes 12 and up leave fadeInObj* alone and do not call visibleBtn; they schedule the
			// next step by method name. Invoke looks methods up by string, so renaming any target
			// breaks the chain without a compile error.
			case 12:
				Invoke ("movie_Movie_Picture00", 1.6f);
				break;
			case 13:
				Invoke ("endMovie_Picture00", 1.6f);
				break;
			case 14:
				Invoke ("movie_Movie_Globe00", 1.6f);
				break;
			case 15:
				Invoke ("endMovie_Globe00", 1.6f);
				break;
			case 16:
				Invoke ("movie_Movie_Bottle00", 1.6f);
				break;
			case 17:
				Invoke ("endMovie_Bottle00", 1.6f);
				break;
			case 18:
				Invoke ("movie_Movie_Golem00", 1.6f);
				break;
			case 19:
				Invoke ("movie_Movie_Golem01", 1.6f);
				break;
			case 20:
				Invoke ("endMovie_Golem00", 1.6f);
				break;
			case 21:
				Invoke ("movie_Movie_Cabinet00", 1.6f);
				break;
			case 22:
				Invoke ("endMovie_Cabinet00", 1.6f);
				break;
			// Opens the golem view at level 1 and starts its light sequence 1.2 s later.
			case 23:
				isZoomUp = true;
				fadeInObj01 = tarObj;
				nowZoomState = zoomState.ZOOM1;
				visibleBtn();
				Invoke ("R03_LightGolem", 1.2f);
				break;
			case 24:
				Invoke ("movie_Movie_Pot00", 1.6f);
				break;
			case 25:
				Invoke ("movie_Movie_Pot01", 1.6f);
				break;
			case 26:
				Invoke ("endMovie_Pot00", 1.6f);
				break;
			// Swaps the level-1 panel like code 9 but shows no buttons; getInkBottle01 calls
			// visibleBtn when it hands out the item 1.6 s later.
			case 27:
				fadeInObj01.GetComponent<CanvasGroup> ().interactable = false;
				fadeInObj01.GetComponent<CanvasGroup> ().blocksRaycasts = false;
				fadeInObj01.GetComponent<CanvasGroup> ().alpha = 0f;
				fadeInObj01 = tarObj;
				isZoomUp = true;
				Invoke ("getInkBottle01", 1.6f);
				break;
			case 28:
				Invoke ("movie_Movie_Cage00", 1.6f);
				break;
			case 29:
				Invoke ("movie_Movie_Cage01", 1.6f);
				break;
			case 30:
				Invoke ("movie_Movie_Cage02", 1.6f);
				break;
			case 31:
				Invoke ("movie_Movie_Cage03", 1.6f);
				break;
			case 32:
				Invoke ("movie_Movie_Cage04", 1.6f);
				break;
			case 33:
				Invoke ("endMovie_Cage00", 1.6f);
				break;
			case 34:
				Invoke ("movie_Movie_Box00", 1.6f);
				break;
			// Stops the roasting sound 0.4 s after the second box frame appears.
			case 35:
				Invoke ("StopAudio", 0.4f);
				break;
			// Opens the telescope view at level 2 and starts its light sequence 1.2 s later.
			case 36:
				Debug.Log ("R06_LightTelescope");
				isZoomUp = true;
				fadeInObj02 = tarObj;
				nowZoomState = zoomState.ZOOM2;
				visibleBtn();
				Invoke ("R06_LightTelescope", 1.2f);
				break;
			case 37:
				Invoke ("movie_Movie_Door01", 1.6f);
				break;
			case 38:
				Invoke ("nextDoor", 1.6f);
				break;
			// Codes 39 and 40 end the game 1.6 s after the open door is shown, with the normal
			// ending and the bonus ending respectively.
			case 39:
				Invoke ("Btn_R00_End", 1.6f);
				break;
			case 40:
				Invoke ("Btn_R00_Extra", 1.6f);
				break;
			case 41:
				Invoke ("movie_Movie_Cage01_01", 0.2f);
				break;
			case 42:
				Invoke ("movie_Movie_Cage02_01", 0.2f);
				break;
			case 43:
				Invoke ("movie_Movie_Cage01_02", 0.2f);
				break;
			case 44:
				Invoke ("movie_Movie_Cage02_02", 0.2f);
				break;
		}

	}

	//配列の数合わせ用チェッカー
	private bool checkArrayNum(int[] checkTarArray, int[] checkAnsArray){
		// Returns true only when every element of the target equals the answer at the same index.
		// It walks the target's length, so the answer must be at least as long. For example,
		// intHandCt {10, 7} against {10, 7} is true, and {10, 6} is false.
		int Ct = 0;
		bool isCorrect = true;
		foreach(int intTar in checkTarArray){

			if (intTar != checkAnsArray [Ct]) {
				isCorrect = false;
			}
			Ct++;
		}
		return isCorrect;
	}

	//Bool情報を取得するもの。
	private bool getBoolCheck(string strBoolName){		
		// A key that was never written reads as 0, so every flag starts false on a new save.
		if (PlayerPrefs.GetInt (strBoolName) == 1) {
			return true;
		}
		return false;
	}

	//Bool情報を設定するもの。
	private void setBoolCheck(string strBoolName, bool isTar){
		// Stores the flag as 1 or 0 and flushes PlayerPrefs to disk on every call.
		if (isTar) {
			PlayerPrefs.SetInt (strBoolName, 1);
		} else {
			PlayerPrefs.SetInt (strBoolName, 0);
		}
		PlayerPrefs.Save ();
	}

	//アイテムGETメソッド
	private void getItem(string strItemName){
		// Marks the item as taken in PlayerPrefs, adds it to the item list and plays the pickup
		// sound. Nothing in this class clears that flag, so it records that the item was ever
		// obtained.
		setBoolCheck (strItemName, true);
		this.ItemManager.GetComponent<ItemManager> ().setItemList (strItemName);
		SoundManager.Instance.PlayGetItemAudio ();
	}

	//アイテム削除メソッド
	private void delItem(string strItemName){
		// Removes the item from the list only; its saved Item_* flag stays set.
		this.ItemManager.GetComponent<ItemManager> ().delItemList (strItemName);
	}

	//拡大時１のオブジェクトを代入して返す
	private GameObject getZoom0Panel(int zoomNum){
		// Picks object zoomNum from the current room's first-variant panel array. Only roomNum 0
		// to 3 are mapped, and while isNextStage is set the result stays null.
		GameObject tarZoomObj = null;
		if(isNextStage){
		}else{
			switch(roomNum){
				case 0:
					tarZoomObj = floor00Zoom00 [zoomNum];
					break;
				case 1:
					tarZoomObj = floor01Zoom00 [zoomNum];
					break;
				case 2:
					tarZoomObj = floor02Zoom00 [zoomNum];
					break;
				case 3:
					tarZoomObj = floor03Zoom00 [zoomNum];
					break;
			}
		}
		return tarZoomObj;
	}

	//拡大時2のオブジェクトを代入して返す
	private GameObject getZoom1Panel(int zoomNum){
		// Same mapping for the second-variant arrays.
		GameObject tarZoomObj =  null;
		if(isNextStage){
		}else{
			switch(roomNum){
				case 0:
					tarZoomObj = floor00Zoom01 [zoomNum];
					break;
				case 1:
					tarZoomObj = floor01Zoom01 [zoomNum];
					break;
				case 2:
					tarZoomObj = floor02Zoom01 [zoomNum];
					break;
				case 3:
					tarZoomObj = floor03Zoom01 [zoomNum];
					break;
			}
		}
		return tarZoomObj;
	}

	//精査ボタン0が押されたときの動き
	public void pushZoom00Btn(int zoomNum){
		// Generic handlers for buttons that need no state check: variant 00 panels open at zoom
		// level 1 and variant 01 panels at level 2.
		fadeInModule (getZoom0Panel (zoomNum), 1);
	}

	//精査ボタン1が押されたときの動き
	public void pushZoom01Btn(int zoomNum){
		fadeInModule (getZoom1Panel (zoomNum), 2);
	}

	//アイテムゲット
	public void Btn_R02_Get_ExtraItem_00()
	{
		// Each extra-item handler hides its pickup, records Item_ExtraItem_0n and runs endCheck.
		// setBonusStageLoad is the only place these pickups are activated.
		Btn_Get_ExtraItem_00.SetActive(false);
		Image_Get_ExtraItem_00.SetActive(false);

        getItem("Item_ExtraItem_00");
		endCheck ();
    }
	public void Btn_R03_Get_ExtraItem_01()
	{
		Btn_Get_ExtraItem_01.SetActive(false);
		Image_Get_ExtraItem_01.SetActive(false);

		getItem("Item_ExtraItem_01");
		endCheck ();
	}
	public void Btn_R04_Get_ExtraItem_02()
	{
		Btn_Get_ExtraItem_02.SetActive(false);
		Image_Get_ExtraItem_02.SetActive(false);

		getItem("Item_ExtraItem_02");
		endCheck ();
	}
	public void Btn_R05_Get_ExtraItem_03()
	{
		Btn_Get_ExtraItem_03.SetActive(false);
		Image_Get_ExtraItem_03.SetActive(false);

		getItem("Item_ExtraItem_03");
		endCheck ();
	}
	public void Btn_R06_Get_ExtraItem_04()
	{
		Btn_Get_ExtraItem_04.SetActive(false);
		Image_Get_ExtraItem_04.SetActive(false);

		getItem("Item_ExtraItem_04");
		endCheck ();
	}

	//５つ揃うとフラグ用にしとく
	public void endCheck(){
		// Sets isExtraEnd once all five extra-item flags are saved; Btn_R00_Door00_01 then opens
		// the bonus ending instead of asking for the key.
		if (getBoolCheck ("Item_ExtraItem_00") == true && getBoolCheck ("Item_ExtraItem_01") == true && getBoolCheck ("Item_ExtraItem_02") == true && getBoolCheck ("Item_ExtraItem_03") == true && getBoolCheck ("Item_ExtraItem_04") == true) {
			setBoolCheck ("isExtraEnd", true);
		}
	}

	//画面：１段目１部屋の処理
	public void Btn_R00_Door00_00(){
		fadeInModule(floor00Zoom00[2], 1);
	}
	/// <summary>
	/// The exit door. With isExtraEnd set, it opens straight to the bonus ending (code 40).
	/// Otherwise it needs the last key selected: isSetLastKey is saved and the door cutscene plays
	/// Door00 (code 37) and Door01 (38), then nextDoor shows the open door with code 39, which
	/// leads to Btn_R00_End. Any other selection plays the locked sound.
	/// </summary>
	public void Btn_R00_Door00_01(){

		//ボーナスゲーム
		if (getBoolCheck ("isExtraEnd")) {
			SoundManager.Instance.PlayOpenDoorAudio();
			fadeInModule(floor00Zoom01[3], 40);
			return;
		}
			
		if(itemManager.getSelectItemName () == "Item_LastKey_00"){
			setBoolCheck ("isSetLastKey", true);
			Movie_Panel.SetActive(true);
			fadeInModule(Movie_Door00, 37);
		}else{
			SoundManager.Instance.PlayDoNotOpenAudio();
		}

	}

    /// <summary>
    /// Second door frame, shown 1.6 s after the first.
    /// </summary>
    private void movie_Movie_Door01()
    {
        SoundManager.Instance.PlayKeyOpen();
        fadeInModule(Movie_Door01, 38);
    }

    /// <summary>
    /// Clears the cutscene frames and shows floor00Zoom01[3] with code 39, which calls Btn_R00_End
    /// 1.6 s later.
    /// </summary>
    private void nextDoor()
    {
        Movie_Panel.SetActive(false);
        Movie_Door00.SetActive(false);
        Movie_Door01.SetActive(false);
        SoundManager.Instance.PlayOpenDoorAudio();
        fadeInModule(floor00Zoom01[3], 39);
    }

    //ラス扉
    public void Btn_R00_End()
    {
        // Loads the credit scene with a 1.2 s fade and records HappyEnd; Btn_R00_Extra below
        // records BonusEnd instead.
        FadeManager.Instance.LoadScene("CreditScene", 1.2f);
        PlayerPrefs.SetInt("HappyEnd", 1);
    }

    //ボーナスゲームエンド
    public void Btn_R00_Extra()
    {
        FadeManager.Instance.LoadScene("CreditScene", 1.2f);
        PlayerPrefs.SetInt("BonusEnd", 1);
    }

	public void Btn_R00_CabinetAll00_00(){
		fadeInModule(floor00Zoom00[0], 1);
	}

	/// <summary>
	/// Once the bellows are in the pot, the chair opens its floor00Zoom01 variant instead.
	/// </summary>
	public void Btn_R00_Chair00_00(){
		if (getBoolCheck ("setBellows01") == true) {
			fadeInModule(floor00Zoom01[2], 1);
		} else {
			fadeInModule(floor00Zoom00[1], 1);
		}
	}
	public void Btn_R00_Chair00_01(){
		
	}
	public void Btn_R00_Chair00_02(){
		fadeInModule(floor00Zoom02[2], 2);
	}

	public void Btn_R02_Drawers00_00(){
		fadeInModule(floor02Zoom00[1], 1);
	}

	public void Btn_R02_LabDoor00_00(){
		fadeInModule(floor02Zoom00[3], 1);
	}
	/// <summary>
	/// The flags are set before the fade so that, when code 7 finishes, visibleBtn already treats
	/// the player as inside the lab.
	/// </summary>
	public void Btn_R02_goLabDoor00_00(){
		isNextStage = true;
		isFloor05 = true;
		fadeInModule(FloorPanel05, 7);
	}
	public void Btn_R03_Book00_00(){
		fadeInModule(floor03Zoom00[1], 1);
	}
	public void Btn_R03_Book00_01(){
		fadeInModule(floor03Zoom01[1], 2);
	}
	public void Btn_R03_ShelfAll00_00(){
		fadeInModule(floor03Zoom00[3], 1);
	}
	public void Btn_R04_Chair01_00(){
		fadeInModule(floor04Zoom00[0], 1);
	}
	public void Btn_R04_Chair01_01(){
		fadeInModule(floor04Zoom01[0], 2);
	}
	public void Btn_R04_Gem00_00(){
		fadeInModule(floor04Zoom00[1], 1);
	}
	public void Btn_R04_Scroll00_00(){
		fadeInModule(floor04Zoom00[4], 1);
	}
	/// <summary>
	/// The chair and drawers in room 05 respond only after the candle is lit; before that a tap
	/// does nothing.
	/// </summary>
	public void Btn_R05_Chair02_00(){
        if (getBoolCheck("setMatch00") == true)
        {
            fadeInModule(floor05Zoom00[1], 1);
        }
    }
	public void Btn_R05_Chair02_01(){
		fadeInModule(floor05Zoom01[1], 2);
	}
	public void Btn_R05_Drawers01_00(){
		if (getBoolCheck ("setMatch00") == true) {
			fadeInModule (floor05Zoom00 [2], 1);
		}
	}

	/// <summary>
	/// The roof view switches variant once the mirror is on the desk.
	/// </summary>
	public void Btn_R06_Roof00_00(){
		if (getBoolCheck ("setMirror00") == true) {
			fadeInModule (floor06Zoom01 [2], 1);
		} else {
			fadeInModule (floor06Zoom00 [2], 1);
		}
	}
	public void Btn_R06_Roof00_01(){
		
	}

	//針取得
	public void Btn_R01_Get_MinuteHand_00(){

		// Hides the pickup and stores the minute hand. The hint counter moves to 1 only if the
		// hour hand is already held, so the pickup order does not matter.
		Btn_Get_MinuteHand_00.SetActive (false);
        Image_Get_MinuteHand_00.SetActive (false);
		getItem("Item_MinuteHand_00");
		if (getBoolCheck ("Item_HourHand_00")) {
			hintManager.setHintCt (1);
		}
    }
    //針取得
    public void Btn_R03_Get_HourHand_00(){
		
		Btn_Get_HourHand_00.SetActive (false);
		Image_Get_HourHand_00.SetActive (false);
		getItem("Item_HourHand_00");
		if (getBoolCheck ("Item_MinuteHand_00")) {
			hintManager.setHintCt (1);
		}
	}
	//針を組み合わせようとしてる！
	public void Btn_Item_HourHand_00(){
		// Tapping the hour hand in the item view with the minute hand selected (or the reverse,
		// below) combines them.
		if (itemManager.getSelectItemName () == "Item_MinuteHand_00") {
			WatchHands ();
		}
	}
	//針を組み合わせようとしてる！
	public void Btn_Item_MinuteHand_00(){
		if (itemManager.getSelectItemName () == "Item_HourHand_00") {
			WatchHands ();
		}
	}
	/// <summary>
	/// Both hands leave the list, and the combined watch hands item is added and shown. The
	/// Item_MinuteHand_00 and Item_HourHand_00 flags stay set, so their pickups stay hidden after a
	/// reload.
	/// </summary>
	public void WatchHands(){
		itemManager.closeItemPanel();
		delItem("Item_MinuteHand_00");
		delItem("Item_HourHand_00");
		hintManager.setHintCt (2);
		getItem("Item_WatchHands_00");
		itemManager.visibleItemPanel("Item_WatchHands_00");
	}

	//時計制御画面・１部屋の処理
	public void Btn_R01_Clock00_00(){
		// The clock view checks states in order: finished first, then hands fitted, then the empty
		// clock.
		if(getBoolCheck("isOkClock") == true){
			fadeInModule(floor01Zoom02[1], 1);
		}else if(getBoolCheck("setWatchHands") == true){
			fadeInModule(floor01Zoom01[1], 1);
		}else{
			fadeInModule(floor01Zoom00[1], 1);
		}
	}
	//時計に針ついた
	public void Btn_R01_Clock00_01(){
		// Fitting the hands hides the buttons and changes the room sprite; 1.2 s later the level-1
		// clock panel is swapped for the fitted view (code 9).
		if(itemManager.getSelectItemName () == "Item_WatchHands_00"){
			delItem("Item_WatchHands_00");
			itemManager.closeItemPanel();
			setBoolCheck("setWatchHands", true);
			inVisibleBtn();
			Set_WatchHands_00.SetActive(true);
			SoundManager.Instance.PlaySwitchOn();
			roomObjects[1].GetComponent<Image> ().sprite = sp_Room01_01;
			Invoke("delayWatchHands", 1.2f);
		}
	}
	private void delayWatchHands(){
		fadeInModule(floor01Zoom01[1], 9);
	}
	//時計針触るたびに
	public void Btn_R01_ClockHand(int btnNum){
		// Each tap advances one hand by one of twelve positions and lowers its z angle by 30
		// degrees, wrapping the count from 11 to 0. When the counts read minute 10 and hour 7
		// together, the solve flag is saved, the buttons are hidden, and the solved view is
		// swapped in 0.8 s later. Taps after solving do nothing.
		if(getBoolCheck("isOkClock") == false){
			SoundManager.Instance.PlayKnobAudio();
			GameObject tarHand;
			if(btnNum == 0){
				tarHand = Set_MinuteHand_00;
			}else{
				tarHand = Set_HourHand_00;
			}
			intHandCt[btnNum] += 1;
			if(intHandCt[btnNum] > 11){
				intHandCt[btnNum] = 0;
			}
			tarHand.transform.eulerAngles = new Vector3 (0f, 0f, tarHand.transform.eulerAngles.z - 30f);
			if(checkArrayNum(intHandCt, intHandAnsCt)){
				setBoolCheck("isOkClock", true);
				SoundManager.Instance.PlayCoverOpenAudio();
				zoomDBtn.SetActive (false);
				inVisibleBtn();
				Invoke("Btn_R01_Clock00_02", 0.8f);
			}
		}
	}
	public void Btn_R01_Clock00_02(){
		fadeInModule(floor01Zoom02[1], 9);
	}
    //時計ハンマー触る
    public void Btn_R01_Get_Hammer_00(){
		
		Btn_Get_Hammer_00.SetActive (false);
        Image_Get_Hammer_00.SetActive (false);
		hintManager.setHintCt (3);
		getItem("Item_Hammer_00");
	}

	//上の絵精査
	public void Btn_R00_Painting00_00(){
		// Shows the opened painting once the hammer has been used on it.
		if(getBoolCheck("setHammer00")){
			fadeInModule(floor00Zoom01[4], 1);
		}else{
			fadeInModule(floor00Zoom00[3], 1);
		}
	}
	/// <summary>
	/// The hammer stays in the item list here; HammerBottle removes it later. The cutscene plays
	/// Picture00 (code 12) and Picture01 (13), then endMovie_Picture00 swaps the level-1 panel for
	/// the opened painting.
	/// </summary>
	public void Btn_R00_Painting00_01(){
		if(itemManager.getSelectItemName () == "Item_Hammer_00"){
			itemManager.closeItemPanel();
			setBoolCheck("setHammer00", true);
			Movie_Panel.SetActive(true);
			fadeInModule(Movie_Picture00, 12);
		}
	}
	private void movie_Movie_Picture00()
	{
		SoundManager.Instance.PlayOpenPaint();
		fadeInModule(Movie_Picture01, 13);
	}
	/// <summary>
	/// Code 9 here also brings back the navigation buttons, which the cutscene codes left hidden.
	/// </summary>
	private void endMovie_Picture00(){
		Movie_Picture00.SetActive(false);
		Movie_Picture01.SetActive(false);
		Movie_Panel.SetActive(false);
		fadeInModule(floor00Zoom01[4], 9);
	}
	//ふいご取得
	public void Btn_R00_Get_Bellows_00(){
		
		Btn_Get_Bellows_00.SetActive (false);
        Image_Get_Bellows_00.SetActive (false);
		hintManager.setHintCt (4);
		getItem("Item_Bellows_00");
	}

	//地球儀ボタン２制御
	public void Btn_R02_Globe00_00(){
		fadeInModule(floor02Zoom00[2], 1);
	}
	/// <summary>
	/// Level-2 globe view by progress: dials solved, bellows fitted, or the bare globe.
	/// </summary>
	public void Btn_R02_Globe00_01(){
		if(getBoolCheck("checkGlobe00") == true){
			fadeInModule(floor02Zoom03[0], 2);
		}else if(getBoolCheck("setBellows00") == true){
			fadeInModule(floor02Zoom02[0], 2);
		}else{
			fadeInModule(floor02Zoom01[1], 2);
		}
	}
	/// <summary>
	/// The bellows stay in the item list; Btn_R05_Pot00_02 removes them later. The globe sprite
	/// changes immediately, then the cutscene plays Globe00 (code 14) and Globe01 (15) and ends by
	/// swapping the level-2 panel (code 10).
	/// </summary>
	public void Btn_R02_Globe00_02(){
		if(itemManager.getSelectItemName () == "Item_Bellows_00"){
			itemManager.closeItemPanel();
			setBoolCheck("setBellows00", true);
			hintManager.setHintCt (5);
			floor02Zoom00 [2].GetComponent<Image> ().sprite = sp_globe04;
			Movie_Panel.SetActive(true);
			fadeInModule(Movie_Globe00, 14);
		}
	}
	private void movie_Movie_Globe00()
	{
		SoundManager.Instance.PlayBellwsWindow();
		fadeInModule(Movie_Globe01, 15);
	}
	private void endMovie_Globe00(){
		Movie_Globe00.SetActive(false);
		Movie_Globe01.SetActive(false);
		Movie_Panel.SetActive(false);
		fadeInModule(floor02Zoom02[0], 10);
	}

	//地球儀１の処理
	public void Btn_R01_Globe00Alpha00(int btnNum){
		// Each tap advances dial btnNum and updates its sprite. Once all four dials read 2, 5, 5,
		// 7, the flag is saved and the buttons hidden; 0.5 s later the cover sound plays, and 1 s
		// after that the solved view replaces the level-2 panel.
		if(getBoolCheck("checkGlobe00") == false){
			SoundManager.Instance.PlayWoodPut();
			intGlobe00Ct[btnNum] = countGlobe00Num(btnNum, intGlobe00Ct[btnNum]);
			if(checkArrayNum(intGlobe00Ct, intGlobe00AnsCt)){
				setBoolCheck("checkGlobe00", true);
                inVisibleBtn();
                hintManager.setHintCt (6);
				Invoke("nextGlobe00", 0.5f);
			}
		}
	}
	/// <summary>
	/// Advances a dial value through 0 to 7, wrapping from 7 to 0, and resizes the image to the new
	/// sprite.
	/// </summary>
	private int countGlobe00Num(int btnNum, int tarCt){
		tarCt++;
		if(tarCt > 7){
			tarCt = 0;
		}
		Image_Globe00 [btnNum].GetComponent<Image> ().sprite = Sp_Globe00_Num[tarCt];
		Image_Globe00 [btnNum].GetComponent<Image> ().SetNativeSize();
		return tarCt;
	}
	private void nextGlobe00(){
		SoundManager.Instance.PlayCoverOpenAudio();
		Invoke("Btn_R02_Globe00_03", 1f);
	}
    public void Btn_R02_Globe00_03()
    {
        fadeInModule(floor02Zoom03[0], 10);
    }

	//緑石取得
	public void Btn_R02_Get_GreenCrystal_00(){
		
		Btn_Get_GreenCrystal_00.SetActive (false);
        Image_Get_GreenCrystal_00.SetActive (false);
		hintManager.setHintCt (6);
		getItem("Item_GreenCrystal_00");
	}

	//棚ボタン１制御
	public void Btn_R03_Shelf00_01(){
		// Same three-state choice as the globe: solved, crystal fitted, or empty.
		if(getBoolCheck("checkShelf00") == true){
			fadeInModule(floor03Zoom03[1], 2);
		}else if(getBoolCheck("setGreenCrystal") == true){
			fadeInModule(floor03Zoom02[1], 2);
		}else{
			fadeInModule(floor03Zoom01[3], 2);
		}
	}
	/// <summary>
	/// Fitting the green crystal removes it from the list, shows it on the shelf and swaps the
	/// level-2 panel 1.2 s later.
	/// </summary>
	public void Btn_R03_Shelf00_02(){
		if(itemManager.getSelectItemName () == "Item_GreenCrystal_00"){
			delItem("Item_GreenCrystal_00");
			itemManager.closeItemPanel();
			setBoolCheck("setGreenCrystal", true);
			SoundManager.Instance.PlayPutCrystal();
			inVisibleBtn();
			Set_GreenCrystal_00.SetActive(true);
			Invoke("delayShelf00", 1.2f);
		}
	}
	private void delayShelf00(){
		fadeInModule(floor03Zoom02[1], 10);
	}
	//棚０アルファボタン
	public void Btn_R03_Shelf00Num00(int btnNum){
		// Each shelf button can be pressed once per attempt; it hides itself and lights its lamp
		// before the press is checked. Presses are ignored during the reset pause and after the
		// puzzle is solved.
		if(getBoolCheck("checkShelf00") == false && isBtnShelf00Tab == true){
			Button_Shelf00 [btnNum].SetActive (false);
			Image_Shelf00 [btnNum].GetComponent<Image>().sprite = sp_Shelf[1];
			SoundManager.Instance.PlayPushButtonAudio();
			if(checkShelf00Patarn(btnNum)){
				inVisibleBtn();
				setBoolCheck("checkShelf00", true);
                hintManager.setHintCt (7);
                SoundManager.Instance.PlayCoverOpenAudio();
                Invoke("Btn_R03_Shelf00_03", 1.2f);
			}
		}
	}
	//３段目４部屋棚パターン
	private bool checkShelf00Patarn(int intPatarn){
		// Compares one press with the answer at the current step. A mismatch spoils the attempt,
		// but counting continues until four presses. On the fourth press the method returns true
		// only if all four matched; otherwise it locks input and resets 0.4 s later. For example,
		// with 3, 1, 2, 0 expected, pressing 3, 1, 0, 2 fails at the third press and resets after
		// the fourth.
		if(intShelf00AnsCt[btnShelf00Count] != intPatarn){
			isShelf00Patarn = false;
		}
		if(btnShelf00Count == intShelf00AnsCt.Length-1 && isShelf00Patarn){
			return true;
		}else{
			btnShelf00Count++;
		}

		if(btnShelf00Count > intShelf00AnsCt.Length-1){
			btnShelf00Count = 0;
			isBtnShelf00Tab = false;
			Invoke("resetShelf00", 0.4f);
		}
		return false;
	}
	//棚０リストリセット
	public void resetShelf00(){
		// Restores every lamp and button and resets the counters so a new attempt starts at step
		// 0; the reset button also calls it.
		for(int i = 0; i < Image_Shelf00.Length; i++){
			Image_Shelf00 [i].GetComponent<Image>().sprite = sp_Shelf[0];
		}
		for (int i = 0; i < Button_Shelf00.Length; i++) {
			Button_Shelf00 [i].SetActive (true);
		}
		btnShelf00Count = 0;
		isShelf00Patarn = true;
		isBtnShelf00Tab = true;
	}
	//リストボタン
	public void Btn_R03_RestShelf00(){
		SoundManager.Instance.PlayPushButtonAudio();
		resetShelf00();
	}
    public void Btn_R03_Shelf00_03()
    {
        fadeInModule(floor03Zoom03[1], 10);
    }

    //棚置くところ取得
    public void Btn_R03_Get_Bottle_00(){
		
		Btn_Get_Bottle_00.SetActive (false);
        Image_Get_Bottle_00.SetActive (false);
		hintManager.setHintCt (7);
		getItem("Item_Bottle_00");
	}

	//ハンマー使用
	public void Btn_Item_Bottle_00(){
		// The hammer and bottle can be combined from either side of the item view; each side hides
		// the button that started the combination.
		if(itemManager.getSelectItemName () == "Item_Hammer_00"){
			Btn_Obj_Item_Bottle_00.SetActive (false);
			HammerBottle ();
		}
	}
	public void Btn_Item_Hammer_00(){
		if(itemManager.getSelectItemName () == "Item_Bottle_00"){
			Btn_Obj_Item_Hammer_00.SetActive (false);
			HammerBottle ();
		}
	}
	/// <summary>
	/// Removes both items, saves setHammerBottle and plays the bottle cutscene (codes 16 and 17).
	/// </summary>
	public void HammerBottle(){
		itemManager.closeItemPanel();
		delItem("Item_Hammer_00");
		delItem("Item_Bottle_00");
		hintManager.setHintCt (8);
		setBoolCheck("setHammerBottle", true);
		Movie_Panel.SetActive(true);
		fadeInModule(Movie_Bottle00, 16);
	}
	private void movie_Movie_Bottle00()
	{
		SoundManager.Instance.PlayBreakGlass();
		fadeInModule(Movie_Bottle01, 17);
	}
	/// <summary>
	/// The cutscene codes leave the buttons hidden, so this end step calls visibleBtn itself before
	/// giving the golem arm and showing it in the item view.
	/// </summary>
	private void endMovie_Bottle00(){
		Movie_Bottle00.SetActive(false);
		Movie_Bottle01.SetActive(false);
		Movie_Panel.SetActive(false);
		visibleBtn();
		getItem("Item_GolemArm_00");
		itemManager.visibleItemPanel("Item_GolemArm_00");
	}

	/// <summary>
	/// With the arm fitted, any running light sequence is stopped and reset, and then the golem
	/// view opens at level 1 with code 23, which starts the sequence from step 0.
	/// </summary>
	public void Btn_R03_Golem00_00(){
		if(getBoolCheck("setGolemArm") == true){
			setCompleteGolem ();
			isGolem = true;
			GolemCt = 0;
			fadeInModule(floor03Zoom01[2], 23);
		}else{
			fadeInModule(floor03Zoom00[2], 1);
		}
	}
	/// <summary>
	/// Fitting the arm changes the room sprite and saves setGolemArm; 1.2 s later the golem
	/// cutscene plays (codes 18, 19, 20) and ends with a level-1 panel swap.
	/// </summary>
	public void Btn_R03_Golem00_01(){
		if(itemManager.getSelectItemName () == "Item_GolemArm_00"){
			itemManager.closeItemPanel();
			delItem("Item_GolemArm_00");
			inVisibleBtn();
			Set_GolemArm_00.SetActive(true);
			roomObjects [3].GetComponent<Image> ().sprite = sp_Room03_01;
			hintManager.setHintCt (9);
			setBoolCheck("setGolemArm", true);
			Invoke("delayGolem", 1.2f);
		}
	}
	private void delayGolem(){
		SoundManager.Instance.PlayLoboOn();
		Movie_Panel.SetActive(true);
		fadeInModule(Movie_Golem00, 18);
	}
	private void movie_Movie_Golem00()
	{
		fadeInModule(Movie_Golem01, 19);
	}
	private void movie_Movie_Golem01()
	{
		SoundManager.Instance.PlayOpenBaseDoor();
		fadeInModule(Movie_Golem02, 20);
	}
	private void endMovie_Golem00(){
		Movie_Golem00.SetActive(false);
		Movie_Golem01.SetActive(false);
		Movie_Golem02.SetActive(false);
		Movie_Panel.SetActive(false);
		fadeInModule(floor03Zoom01[2], 9);
	}

	//ゴーレム灯す前
	public void R03_LightGolem(){
		// DOComplete finishes any pending fades first, so the alpha of 0 set next is not
		// overwritten by an old tween.
		Image_Golem [0].GetComponent<CanvasGroup> ().DOComplete ();
		Image_Golem [1].GetComponent<CanvasGroup> ().DOComplete ();
		Image_Golem [0].GetComponent<CanvasGroup> ().alpha = 0f;
		Image_Golem [1].GetComponent<CanvasGroup> ().alpha = 0f;
		fadeGolem(GolemCt);
	}
	//ゴーレムの制御
	private void fadeGolem(int GolemNum){
		// Shows one step: the image chosen by intGolemAarray[n] fades in over 0.6 s, fadeOutGolem
		// fades it out over 0.6 s, and nextGolem moves to n + 1. Once the index reaches the array
		// length the chain just stops, so one showing of the six steps takes about 7.2 s.
		if(isGolem){
			if(GolemNum < intGolemAarray.Length){
				Image_Golem[intGolemAarray[GolemNum]].GetComponent<CanvasGroup>().DOFade(1f, 0.6f).OnComplete(()=> { fadeOutGolem(GolemNum); });
			}
		}else{
			setCompleteGolem();
		}
	}
	//ゴーレムの制御
	private void fadeOutGolem(int GolemNum){
		// Every step checks isGolem, so clearing it through setCompleteGolem stops the loop at the
		// next tween callback.
		if (isGolem) {
			Image_Golem [intGolemAarray [GolemNum]].GetComponent<CanvasGroup> ().DOFade (0f, 0.6f).OnComplete (() => {nextGolem(GolemNum);});
		} else {
			setCompleteGolem();
		}
	}
	//３段目４部屋ゴーレムプロパティ最終化
	private void setCompleteGolem(){
		// Stops the sequence and forces both images hidden. It runs before a restart and whenever
		// a callback finds isGolem cleared.
		isGolem = false;
		Image_Golem [0].GetComponent<CanvasGroup> ().DOComplete ();
		Image_Golem [1].GetComponent<CanvasGroup> ().DOComplete ();
		Image_Golem [0].GetComponent<CanvasGroup> ().alpha = 0f;
		Image_Golem [1].GetComponent<CanvasGroup> ().alpha = 0f;
	}
	//ゴーレム次のループへ
	private void nextGolem(int GolemNum){
		if (isGolem) {
			GolemNum += 1;
			fadeGolem (GolemNum);
		} else {
			setCompleteGolem ();
		}
	}

	//基地への扉
	public void Btn_R03_BaseDoor00_00(){
		if(getBoolCheck("setGolemArm") == true){
			fadeInModule (floor03Zoom01 [0], 1);
		}else{
			fadeInModule (floor03Zoom00 [0], 1);
		}
	}
	/// <summary>
	/// The floor flags are set before the fade so that code 6 ends in the basement state.
	/// </summary>
	public void Btn_R03_GoBase(){
		isNextStage = true;
		isFloor04 = true;
		fadeInModule (FloorPanel04, 6);
	}

	//パネルベーレス
	public void Btn_Item_Bellows_00(){
		// These two handlers switch the item view between Item_Bellows_01 and Item_Bellows_00.
		itemManager.closeItemPanel ();
		itemManager.visibleItemPanel ("Item_Bellows_01");
	}
	//パネルベーレス
	public void Btn_Item_Bellows_01(){
		itemManager.closeItemPanel ();
		itemManager.visibleItemPanel ("Item_Bellows_00");
	}

	//４段目５部屋処理
	public void Btn_R04_Locker00_00(){
		fadeInModule (floor04Zoom00 [2], 1);
	}
	/// <summary>
	/// Locker dials work like the globe: each tap cycles one dial through 0 to 2. When they read 1,
	/// 0, 2, 0, checkLocker00 is saved and the open locker is swapped in 1.5 s later.
	/// </summary>
	public void Btn_R04_Locker00Alpha00(int btnNum){
		if(getBoolCheck("checkLocker00") == false){
			SoundManager.Instance.PlayWoodPut();
			intLocker00Ct[btnNum] = countLocker00Num(btnNum, intLocker00Ct[btnNum]);
			if(checkArrayNum(intLocker00Ct, intLocker00AnsCt)){
				setBoolCheck("checkLocker00", true);
				inVisibleBtn();
				hintManager.setHintCt (10);
				Invoke("nextLocker00", 0.5f);
			}
		}
	}
	private int countLocker00Num(int btnNum, int tarCt){
		tarCt++;
		if(tarCt > 2){
			tarCt = 0;
		}
		Image_Locker00 [btnNum].GetComponent<Image> ().sprite = Sp_Locker00_Num[tarCt];
		Image_Locker00 [btnNum].GetComponent<Image> ().SetNativeSize();
		return tarCt;
	}
	private void nextLocker00(){
		SoundManager.Instance.PlayCoverOpenAudio();
		Invoke("Btn_R04_Locker00_02", 1f);
	}
	/// <summary>
	/// Level-2 locker view: open once solved, closed otherwise.
	/// </summary>
	public void Btn_R04_Locker00_01(){
		if(getBoolCheck("checkLocker00") == true){
			fadeInModule (floor04Zoom02 [0], 2);
		}else{
			fadeInModule (floor04Zoom01 [1], 2);
		}
	}
	public void Btn_R04_Locker00_02(){
		fadeInModule (floor04Zoom02 [0], 10);
	}

	//地下箒取得
	public void Btn_R04_Get_Broom_00(){
		
		Btn_Get_Broom_00.SetActive (false);
        Image_Get_Broom_00.SetActive (false);
		hintManager.setHintCt (10);
		getItem("Item_Broom_00");
	}

	//画面：１段目１部屋の処理
	public void Btn_R00_Cabinet01_01(){
		// The cabinet shows its opened variant after the broom has been used on it.
		if(getBoolCheck("setBroom00") == true){
			fadeInModule(floor00Zoom02[1], 2);
		}else{
			fadeInModule(floor00Zoom01[1], 2);
		}
	}
	/// <summary>
	/// The broom stays in the item list; Btn_R06_Box00_01 removes it. Cutscene codes 21 and 22 end
	/// by giving the blue crystal and swapping the level-2 panel.
	/// </summary>
	public void Btn_R00_Cabinet01_02(){
		if(itemManager.getSelectItemName () == "Item_Broom_00"){
			itemManager.closeItemPanel();
			setBoolCheck("setBroom00", true);
			Movie_Panel.SetActive(true);
			fadeInModule(Movie_Cabinet00, 21);
		}
	}
	private void movie_Movie_Cabinet00(){
		SoundManager.Instance.PlayGetBlueCrystal();
		fadeInModule(Movie_Cabinet01, 22);
	}
	private void endMovie_Cabinet00(){
		Movie_Cabinet00.SetActive(false);
		Movie_Cabinet01.SetActive(false);
		Movie_Panel.SetActive(false);
		hintManager.setHintCt (11);
		getItem("Item_BlueCrystal_00");
		itemManager.visibleItemPanel("Item_BlueCrystal_00");
		fadeInModule(floor00Zoom02[1], 10);
	}

	//棚ボタン１制御（青い石）
	public void Btn_R03_Shelf01_01(){
		// Three-state choice like the green crystal shelf.
		if(getBoolCheck("checkBlueCrystal") == true){
			fadeInModule(floor03Zoom03[2], 2);
		}else if(getBoolCheck("setBlueCrystal") == true){
			fadeInModule(floor03Zoom02[2], 2);
		}else{
			fadeInModule(floor03Zoom01[4], 2);
		}
	}
	public void Btn_R03_Shelf01_02(){
		if(itemManager.getSelectItemName () == "Item_BlueCrystal_00"){
			delItem("Item_BlueCrystal_00");
			itemManager.closeItemPanel();
			setBoolCheck("setBlueCrystal", true);
			SoundManager.Instance.PlayPutCrystal();
			inVisibleBtn();
			Set_BlueCrystal_00.SetActive(true);
			Invoke("delayShelf01", 1.2f);
		}
	}
	private void delayShelf01(){
		fadeInModule(floor03Zoom02[2], 10);
	}
	//青いボタン
	public void Btn_R03_BlueCrystal00(int btnNum){
		// Each press lights the lamp for the current step and is then checked against the six-step
		// answer 1, 0, 1, 0, 1, 1, with the same spoil-and-reset rule as the shelf puzzle. The
		// buttons stay visible, so one button can be pressed several times. Solving saves
		// checkBlueCrystal and swaps in the open shelf after 0.4 s plus 1.2 s.
		if(getBoolCheck("checkBlueCrystal") == false && isBtnBlueCrystalTab == true){
			Image_BlueCrystalCt[btnBlueCrystalCount].SetActive(true);
			SoundManager.Instance.PlayPushButtonAudio();
			if(checkBlueCrystalPatarn(btnNum)){
				inVisibleBtn();
				setBoolCheck("checkBlueCrystal", true);
				Invoke("delaySoundOpen", 0.4f);
			}
		}
	}
	private void delaySoundOpen(){
		SoundManager.Instance.PlayCoverOpenAudio();
		Invoke("Btn_R03_Shelf01_03", 1.2f);
	}
	//青い石パターン
	private bool checkBlueCrystalPatarn(int intPatarn){
		if(intBlueCrystalAnsCt[btnBlueCrystalCount] != intPatarn){
			isBlueCrystalPatarn = false;
		}
		if(btnBlueCrystalCount == intBlueCrystalAnsCt.Length-1 && isBlueCrystalPatarn){
			return true;
		}else{
			btnBlueCrystalCount++;
		}

		if(btnBlueCrystalCount > intBlueCrystalAnsCt.Length-1){
			btnBlueCrystalCount = 0;
			isBtnBlueCrystalTab = false;
			Invoke("resetBlueCrystal", 0.4f);
		}
		return false;
	}
	//青い石リストリセット
	public void resetBlueCrystal(){
		// Turns off every progress lamp and restarts at step 0.
		for(int i = 0; i < Image_BlueCrystalCt.Length; i++){
			Image_BlueCrystalCt[i].SetActive(false);
		}
		btnBlueCrystalCount = 0;
		isBlueCrystalPatarn = true;
		isBtnBlueCrystalTab = true;
	}
	//リストボタン
	public void Btn_R03_RestBlueCrystal00(){
		SoundManager.Instance.PlayPushButtonAudio();
		resetBlueCrystal();
	}
    public void Btn_R03_Shelf01_03()
    {
        fadeInModule(floor03Zoom03[2], 10);
    }

	//マッチ取得
	public void Btn_R03_Get_Match_00(){
		
		Btn_Get_Match_00.SetActive (false);
        Image_Get_Match_00.SetActive (false);
		hintManager.setHintCt (12);
		getItem("Item_Match_00");
	}

	//ローソクつける
	public void Btn_R05_Candle00_00(){
		// Candle view: lit once setMatch00 is saved.
		if(getBoolCheck("setMatch00") == true){
			fadeInModule(floor05Zoom01[0], 1);
		}else{
			fadeInModule(floor05Zoom00[0], 1);
		}
	}
	/// <summary>
	/// The match stays in the item list for the pot. The lab sprite changes and the level-1 panel
	/// is swapped for the lit candle.
	/// </summary>
	public void Btn_R05_Candle00_01(){
		if(itemManager.getSelectItemName () == "Item_Match_00"){
			itemManager.closeItemPanel();
			setBoolCheck("setMatch00", true);
			SoundManager.Instance.PlayFire();
			FloorPanel05.GetComponent<Image> ().sprite = sp_Room05_01;
			fadeInModule(floor05Zoom01[0], 9);
		}
	}
	//薬草釜
	public void Btn_R05_Pot00_00(){
		// Pot view by the furthest step done: herb, bellows, fire, or the plain pot once the
		// candle is lit. Before the candle is lit, nothing opens.
		if(getBoolCheck("setHerb00") == true){
			fadeInModule(floor05Zoom03[0], 1);
		}else if(getBoolCheck("setBellows01") == true){
			fadeInModule(floor05Zoom02[0], 1);
		}else if(getBoolCheck("setMatch01") == true){
			fadeInModule(floor05Zoom01[2], 1);
		}else if(getBoolCheck("setMatch00") == true){
			fadeInModule(floor05Zoom00[3], 1);
		}
	}
	/// <summary>
	/// Lighting the pot uses up the match.
	/// </summary>
	public void Btn_R05_Pot00_01(){
		if(itemManager.getSelectItemName () == "Item_Match_00"){
			hintManager.setHintCt (13);
			delItem("Item_Match_00");
			itemManager.closeItemPanel();
			setBoolCheck("setMatch01", true);
			SoundManager.Instance.PlayFire();
			fadeInModule(floor05Zoom01[2], 9);
		}
	}
	/// <summary>
	/// The bellows are used up here. Both the lab panel and room 0 change sprite, and the pot
	/// cutscene then plays codes 24, 25 and 26, ending with a level-1 panel swap.
	/// </summary>
	public void Btn_R05_Pot00_02(){
		if(itemManager.getSelectItemName () == "Item_Bellows_00"){
			delItem("Item_Bellows_00");
			itemManager.closeItemPanel();
			setBoolCheck("setBellows01", true);
			hintManager.setHintCt (14);
			FloorPanel05.GetComponent<Image> ().sprite = sp_Room05_02;
			roomObjects [0].GetComponent<Image> ().sprite = sp_Room00_01;
			Movie_Panel.SetActive(true);
			fadeInModule(Movie_Pot00, 24);
		}
	}
	private void movie_Movie_Pot00()
	{
		SoundManager.Instance.PlayBellwsWindow();
		fadeInModule(Movie_Pot01, 25);
	}
	private void movie_Movie_Pot01()
	{
		SoundManager.Instance.PlayCatCry();
		fadeInModule(Movie_Pot02, 26);
	}
	private void endMovie_Pot00(){
		Movie_Pot00.SetActive(false);
		Movie_Pot01.SetActive(false);
		Movie_Pot02.SetActive(false);
		Movie_Panel.SetActive(false);
		fadeInModule(floor05Zoom02[0], 9);
	}

	//インクボトル取得
	public void Btn_R00_Get_InkBottle_00(){
		
		Btn_Get_InkBottle_00.SetActive (false);
        Image_Get_InkBottle_00.SetActive (false);
		hintManager.setHintCt (15);
		getItem("Item_InkBottle_00");
	}

	//ペーパー精査
	public void Btn_R01_Paper00_00(){
		// The paper view shows its inked variant once setInkBottle00 is saved.
		if(getBoolCheck("setInkBottle00")){
			fadeInModule(floor01Zoom01[3], 1);
		}else{
			fadeInModule(floor01Zoom00[3], 1);
		}
	}
	/// <summary>
	/// Pouring the ink changes room 1's sprite and swaps the level-1 panel with code 27, which
	/// hands out Item_InkBottle_01 1.6 s later.
	/// </summary>
	public void Btn_R01_Paper00_01(){
		if(itemManager.getSelectItemName () == "Item_InkBottle_00"){
			delItem("Item_InkBottle_00");
			itemManager.closeItemPanel();
			setBoolCheck("setInkBottle00", true);
			hintManager.setHintCt (16);
			SoundManager.Instance.PlayWaterDrop();
			roomObjects[1].GetComponent<Image> ().sprite = sp_Room01_02;
			fadeInModule(floor01Zoom01[3], 27);
		}
	}
	/// <summary>
	/// Also restores the navigation buttons, which code 27 does not do.
	/// </summary>
	private void getInkBottle01(){
		getItem("Item_InkBottle_01");
		itemManager.visibleItemPanel("Item_InkBottle_01");
		visibleBtn();
	}
	/// <summary>
	/// Tapping this item turns it into the small key directly; there is no selected-item check.
	/// </summary>
	public void Btn_Item_InkBottle_01(){
		delItem("Item_InkBottle_01");
		itemManager.closeItemPanel();
		Btn_InkBottle_01.SetActive (false);
		hintManager.setHintCt (17);
		getItem("Item_SmallKey_00");
		itemManager.visibleItemPanel("Item_SmallKey_00");
	}

	//硝子箱
	public void Btn_R02_Cage00_00(){
		// Glass case view: opened variant once setSmallKey00 is saved.
		if(getBoolCheck("setSmallKey00")){
			fadeInModule(floor02Zoom01[0], 1);
		}else{
			fadeInModule(floor02Zoom00[0], 1);
		}
	}
	/// <summary>
	/// With the small key selected, the case opens through the longest cutscene, codes 28 to 33,
	/// with Movie_Cage03 blinking twice along the way. Any other tap plays the dog sound.
	/// </summary>
	public void Btn_R02_Cage00_01(){
		if(itemManager.getSelectItemName () == "Item_SmallKey_00"){
			delItem("Item_SmallKey_00");
			itemManager.closeItemPanel();
			setBoolCheck("setSmallKey00", true);
			roomObjects[2].GetComponent<Image> ().sprite = sp_Room02_01;
			Movie_Panel.SetActive(true);
			fadeInModule(Movie_Cage00, 28);
		}else{
			SoundManager.Instance.PlayGetTapDog();
		}
	}

	private void movie_Movie_Cage00()
	{
		SoundManager.Instance.PlayKeyOpen();
		fadeInModule(Movie_Cage01, 29);
	}
	private void movie_Movie_Cage01()
	{
		fadeInModule(Movie_Cage02, 30);
	}
	/// <summary>
	/// Blinks Movie_Cage03 with direct tweens (in, out, in, out, 0.4 s each, 1.6 s in all), then
	/// fades it in for good through fadeInModule with code 31. These tweens do not touch isMove.
	/// </summary>
	private void movie_Movie_Cage02(){
		SoundManager.Instance.PlaySmoke();
		Movie_Cage03.GetComponent<CanvasGroup>().DOFade(1f, 0.4f).OnComplete(()=> { movie_fadeOut_Movie_Cage02(); });
	}
	private void movie_fadeOut_Movie_Cage02(){
		Movie_Cage03.GetComponent<CanvasGroup>().DOFade(0f, 0.4f).OnComplete(()=> { movie_Movie_Cage02_01(); });
	}

	private void movie_Movie_Cage02_01(){
		Movie_Cage03.GetComponent<CanvasGroup>().DOFade(1f, 0.4f).OnComplete(()=> { movie_fadeOut_Movie_Cage02_01(); });
	}
	private void movie_fadeOut_Movie_Cage02_01(){
		Movie_Cage03.GetComponent<CanvasGroup>().DOFade(0f, 0.4f).OnComplete(()=> { movie_Movie_Cage02_03(); });
	}
	private void movie_Movie_Cage02_03()
	{
		fadeInModule(Movie_Cage03, 31);
	}
	private void movie_Movie_Cage03()
	{
		fadeInModule(Movie_Cage04, 32);
	}
	private void movie_Movie_Cage04()
	{
		SoundManager.Instance.PlayGetBoneDog();
		fadeInModule(Movie_Cage05, 33);
	}
	/// <summary>
	/// Clears all six frames, hands out the lever and swaps the level-1 panel for the opened case.
	/// </summary>
	private void endMovie_Cage00(){
		Movie_Cage00.SetActive(false);
		Movie_Cage01.SetActive(false);
		Movie_Cage02.SetActive(false);
		Movie_Cage03.SetActive(false);
		Movie_Cage04.SetActive(false);
		Movie_Cage05.SetActive(false);
		Movie_Panel.SetActive(false);
		hintManager.setHintCt (18);
		getItem("Item_Lever_00");
		itemManager.visibleItemPanel("Item_Lever_00");
		fadeInModule(floor02Zoom01[0], 9);
	}
	//犬くわえ
	public void Btn_R02_TapDog00(){

		SoundManager.Instance.PlayGetBoneDog();
	}

	//画面：２段目２部屋の処理
	public void Btn_R01_BookShelf00_00(){
		fadeInModule(floor01Zoom00[0], 1);
	}
	/// <summary>
	/// Level-2 bookshelf view: solved variant once checkLever00 is saved.
	/// </summary>
	public void Btn_R01_BookShelf00_01(){
		if(getBoolCheck("checkLever00")){
			fadeInModule(floor01Zoom04[0], 2);
		}else{
			fadeInModule(floor01Zoom01[0], 2);
		}
	}
	//本棚制御
	public void Btn_R01_BookShelf00_02(){
		// Level-3 view by progress: solved, lever fitted, or empty slot.
		if(getBoolCheck("checkLever00")){
			fadeInModule(floor01Zoom04[0], 3);
		}else if(getBoolCheck("setLever00")){
			fadeInModule(floor01Zoom03[0], 3);
		}else{
			fadeInModule(floor01Zoom02[0], 3);
		}
	}
	/// <summary>
	/// Fitting the lever saves setLever00 and swaps the level-3 panel 1.2 s later with code 11.
	/// </summary>
	public void Btn_R01_BookShelf00_03(){
		if(itemManager.getSelectItemName () == "Item_Lever_00"){
			delItem("Item_Lever_00");
			itemManager.closeItemPanel();
			setBoolCheck("setLever00", true);
			SoundManager.Instance.PlaySwitchOn();
			inVisibleBtn();
			Set_Lever_00.SetActive(true);
			hintManager.setHintCt (19);
			Invoke("delayLever", 1.2f);
		}
	}
	private void delayLever(){
		fadeInModule(floor01Zoom03[0], 11);
	}

	/// <summary>
	/// Each lever can be pulled once per attempt and then shows its on sprite. The four pulls must
	/// go 2, 3, 1, 0, with the same spoil-and-reset rule as the shelf. Solving saves checkLever00
	/// and swaps in the open level-3 view after 0.6 s plus 1.4 s.
	/// </summary>
	public void Btn_R01_Lever00Num00(int btnNum){
		if(getBoolCheck("checkLever00") == false && isBtnLever00Tab == true){
			Button_Lever00 [btnNum].SetActive (false);
			Image_Lever00 [btnNum].GetComponent<Image>().sprite = sp_LeverOn[btnNum];
			SoundManager.Instance.PlayLeverDown();
			if(checkLever00Patarn(btnNum)){
				inVisibleBtn();
				setBoolCheck("checkLever00", true);
				hintManager.setHintCt (20);
				Invoke("delayLeverOK", 0.6f);
			}
		}
	}
	private void delayLeverOK(){
		SoundManager.Instance.PlayCoverOpenAudio();
		Invoke("Btn_R01_BookShelf00_04", 1.4f);
	}
	//レバーパターン
	private bool checkLever00Patarn(int intPatarn){
		if(intLever00AnsCt[btnLever00Count] != intPatarn){
			isLever00Patarn = false;
		}
		if(btnLever00Count == intLever00AnsCt.Length-1 && isLever00Patarn){
			return true;
		}else{
			btnLever00Count++;
		}

		if(btnLever00Count > intLever00AnsCt.Length-1){
			btnLever00Count = 0;
			isBtnLever00Tab = false;
			Invoke("resetLever00", 0.4f);
		}
		return false;
	}
	//レバーリストリセット
	public void resetLever00(){
		// Returns each lever to its own off sprite and re-enables every lever button.
		for(int i = 0; i < Image_Lever00.Length; i++){
			Image_Lever00 [i].GetComponent<Image>().sprite = sp_LeverOff[i];
		}
		for(int i = 0; i < Button_Lever00.Length; i++){
			Button_Lever00 [i].SetActive (true);
		}
		btnLever00Count = 0;
		isLever00Patarn = true;
		isBtnLever00Tab = true;
	}
	public void Btn_R01_RestLever00(){
		SoundManager.Instance.PlayPushButtonAudio();
		resetLever00();
	}
    public void Btn_R01_BookShelf00_04()
    {
        fadeInModule(floor01Zoom04[0], 11);
    }

	//ラス部屋移動
	public void Btn_R01_AtticRoom00_00(){
		// Sets the attic flags before code 8, so the attic state applies when the fade ends.
		isNextStage = true;
		isFloor06 = true;
		fadeInModule (FloorPanel06, 8);
	}

	//５段目６部屋箱
	public void Btn_R06_Box00_00(){
		// The box view switches variant once the broom has been placed.
		if(getBoolCheck("setBroom01")){
			fadeInModule(floor06Zoom01[0], 1);
		}else{
			fadeInModule(floor06Zoom00[0], 1);
		}
	}
	/// <summary>
	/// The broom is used up. Box00 (code 34) plays the roasting sound while Box01 (code 35) fades
	/// in; the sound is stopped 0.4 s later and again in endMovie_Box00 1.2 s after that, before
	/// the level-1 swap.
	/// </summary>
	public void Btn_R06_Box00_01(){
		if(itemManager.getSelectItemName () == "Item_Broom_00"){
			delItem("Item_Broom_00");
			itemManager.closeItemPanel();
			setBoolCheck("setBroom01", true);
			FloorPanel06.GetComponent<Image> ().sprite = sp_Room06_01;
			Movie_Panel.SetActive(true);
			hintManager.setHintCt (21);
			fadeInModule(Movie_Box00, 34);
		}
	}
	private void movie_Movie_Box00()
	{
		SoundManager.Instance.PlayRoasting();
		fadeInModule(Movie_Box01, 35);
	}
	private void StopAudio(){
		SoundManager.Instance.StopAudioSE();
		Invoke("endMovie_Box00", 1.2f);
	}
	private void endMovie_Box00(){
		SoundManager.Instance.StopAudioSE();
		Movie_Box00.SetActive(false);
		Movie_Box01.SetActive(false);
		Movie_Panel.SetActive(false);
		fadeInModule(floor06Zoom01[0], 9);
	}
	/// <summary>
	/// Level-2 box view: solved variant once checkBox00 is saved.
	/// </summary>
	public void Btn_R06_Box00_02(){
		if(getBoolCheck("checkBox00")){
			fadeInModule (floor06Zoom03[0], 2);
		}else{
			fadeInModule (floor06Zoom02 [0], 2);
		}
	}
	/// <summary>
	/// Four dials, each cycling from 0 to 9. When they read 1, 2, 0, 5, checkBox00 is saved and the
	/// open box is swapped in after 0.5 s plus 1 s.
	/// </summary>
	public void Btn_R06_Box00Alpha00(int btnNum){
		if(getBoolCheck("checkBox00") == false){
			SoundManager.Instance.PlayWoodPut();
			intBox00Ct[btnNum] = countBox00Num(btnNum, intBox00Ct[btnNum]);
			if(checkArrayNum(intBox00Ct, intBox00AnsCt)){
				setBoolCheck("checkBox00", true);
				inVisibleBtn();
				Invoke("nextBox00", 0.5f);
			}
		}
	}
	private int countBox00Num(int btnNum, int tarCt){
		tarCt++;
		if(tarCt > 9){
			tarCt = 0;
		}
		Image_Box00 [btnNum].GetComponent<Image> ().sprite = Sp_Box00_Num[tarCt];
		Image_Box00 [btnNum].GetComponent<Image> ().SetNativeSize();
		return tarCt;
	}
	private void nextBox00(){
		SoundManager.Instance.PlayCoverOpenAudio();
		Invoke("Btn_R06_Box00_03", 1f);
	}
    public void Btn_R06_Box00_03()
    {
        fadeInModule(floor06Zoom03[0], 10);
    }

	//黒いカップ取得
	public void Btn_R06_Get_Goblet_00(){
		
		Btn_Get_Goblet_00.SetActive (false);
        Image_Get_Goblet_00.SetActive (false);
		hintManager.setHintCt (22);
		getItem("Item_Goblet_00");
	}

	//画面：１段目１部屋の処理
	public void Btn_R00_Cabinet00_01(){
		// Cabinet view at level 2 by progress: solved, goblet placed, or empty.
		if(getBoolCheck("isCabinet00OK")){
			fadeInModule(floor00Zoom03[0], 2);
		}else if(getBoolCheck("setGoblet00")){
			fadeInModule(floor00Zoom02[0], 2);
		}else {
			fadeInModule(floor00Zoom01[0], 2);
		}
	}
	/// <summary>
	/// Placing the goblet saves setGoblet00 and swaps the level-2 panel 1.2 s later.
	/// </summary>
	public void Btn_R00_Cabinet00_02(){
		if(itemManager.getSelectItemName () == "Item_Goblet_00"){
			delItem("Item_Goblet_00");
			itemManager.closeItemPanel();
			setBoolCheck("setGoblet00", true);
			inVisibleBtn();
			Set_Goblet_00.SetActive(true);
			SoundManager.Instance.PlayPutCupAudio();
			Invoke("delayGoblet", 1.2f);
		}
	}
    private void delayGoblet()
    {
        fadeInModule(floor00Zoom02[0], 10);
    }

    //キャビネット制御
    public void Btn_R00_CabinetReplace(int btnNum){
		// Two-tap cabinet swap. The first tap lifts the cabinet in that button slot to
		// upTarPosObj00's height. A second tap on the same slot lowers it again. A second tap on
		// another slot moves the tapped cabinet to the lifted one's x at the lifted one's original
		// height, moves the lifted one to the tapped one's position, and exchanges the two slot
		// entries. For example, from 0, 1, 2, 3, tapping slot 0 and then slot 2 gives 2, 1, 0, 3.
		// The solve check runs after every second tap.
		int arrayNum = btnCabinet00Patarn [btnNum];
		switch(nowCabinet00){
			case Cabinet00State.NORMAL:
				backPos = Cabinet00Array [arrayNum].transform.position.y;
				Cabinet00Array [arrayNum].transform.position = new Vector2 (Cabinet00Array [arrayNum].transform.position.x, upTarPosObj00.transform.position.y);
				nowCabinet00 = Cabinet00State.UP;
				selectCabinet00Num = arrayNum;
				beforeBtnNum = btnNum;
				break;
			case Cabinet00State.UP:
				SoundManager.Instance.PlayPutCupAudio();
				if (arrayNum == selectCabinet00Num) {
					Cabinet00Array [arrayNum].transform.position = new Vector2 (Cabinet00Array [arrayNum].transform.position.x, backPos);
				} else {
					float tarXPos = Cabinet00Array[arrayNum].transform.position.x;
					float tarYPos =	Cabinet00Array[arrayNum].transform.position.y;
					Cabinet00Array [arrayNum].transform.position = new Vector2 (Cabinet00Array [selectCabinet00Num].transform.position.x, backPos);
					Cabinet00Array [selectCabinet00Num].transform.position = new Vector2 (tarXPos, tarYPos);

					btnCabinet00Patarn [btnNum] = selectCabinet00Num;
					btnCabinet00Patarn [beforeBtnNum] = arrayNum;
				}
				nowCabinet00 = Cabinet00State.NORMAL;
				selectCabinet00Num = 99;
				beforeBtnNum = 99;

				if(checkArrayNum(btnCabinet00Patarn, btnCabinet00AnsPatarn)){
					setBoolCheck("isCabinet00OK", true);
					inVisibleBtn();
					Invoke("delayCup", 0.6f);
				}
				break;
		}
	}
	/// <summary>
	/// Plays the cover sound, and 1.2 s later the solved cabinet replaces the level-2 panel.
	/// </summary>
	private void delayCup(){
		SoundManager.Instance.PlayCoverOpenAudio();
		Invoke("Btn_R00_Cabinet00_03", 1.2f);
	}
	public void Btn_R00_Cabinet00_03(){
        fadeInModule(floor00Zoom03[0], 10);
    }

	//水取得
	public void Btn_R00_Get_Flask_00(){
		
		// The flask and mirror can be picked up in either order; the hint counter moves to 23 when
		// the second one is taken.
		Btn_Get_Flask_00.SetActive (false);
        Image_Get_Flask_00.SetActive (false);
		getItem("Item_Flask_00");
		if (getBoolCheck ("Item_Mirror_00")) {
			hintManager.setHintCt (23);
		}
	}
	//鏡取得
	public void Btn_R00_Get_Mirror_00(){
		
		Btn_Get_Mirror_00.SetActive (false);
        Image_Get_Mirror_00.SetActive (false);
		getItem("Item_Mirror_00");
		if (getBoolCheck ("Item_Flask_00")) {
			hintManager.setHintCt (23);
		}
	}
	//０番リビング机
	public void Btn_R06_Desk00_00(){
		// Desk view: opened drawer variant once the mirror is placed.
		if(getBoolCheck("setMirror00") == true){
			fadeInModule (floor06Zoom01 [1], 1);
		}else{
			fadeInModule (floor06Zoom00 [1], 1);
		}
	}
	/// <summary>
	/// The mirror is used up; 1.6 s later the drawer sound plays and the level-1 panel is swapped.
	/// </summary>
	public void Btn_R06_Desk00_01(){
		if(itemManager.getSelectItemName () == "Item_Mirror_00"){
			delItem("Item_Mirror_00");
			itemManager.closeItemPanel();
			setBoolCheck("setMirror00", true);
			inVisibleBtn();
			Set_Mirror_00.SetActive(true);
			SoundManager.Instance.PlayPutCupAudio();
			Invoke("delayDesk", 1.6f);
		}
	}
	private void delayDesk(){
		SoundManager.Instance.PlayhikidoOpen();
		fadeInModule (floor06Zoom01 [1], 9);
	}

	//赤い石取得
	public void Btn_R06_Get_RedCrystal_00(){
		
		// Taking the red crystal also changes the attic panel sprite, the same change saveLoad
		// makes from this flag.
		Btn_Get_RedCrystal_00.SetActive (false);
        Image_Get_RedCrystal_00.SetActive (false);
		hintManager.setHintCt (24);
		getItem("Item_RedCrystal_00");
		FloorPanel06.GetComponent<Image> ().sprite = sp_Room06_02;
	}

	//棚ボタン１制御（赤い石）
	public void Btn_R03_Shelf02_01(){
		// Three-state choice like the other crystal shelves.
		if(getBoolCheck("checkShelf02") == true){
			fadeInModule(floor03Zoom03[3], 2);
		}else if(getBoolCheck("setRedCrystal00") == true){
			fadeInModule(floor03Zoom02[3], 2);
		}else{
			fadeInModule(floor03Zoom01[5], 2);
		}
	}
	public void Btn_R03_Shelf02_02(){
		if(itemManager.getSelectItemName () == "Item_RedCrystal_00"){
			delItem("Item_RedCrystal_00");
			itemManager.closeItemPanel();
			SoundManager.Instance.PlayPutCrystal();
			setBoolCheck("setRedCrystal00", true);
			inVisibleBtn();
			Set_RedCrystal_00.SetActive(true);
			Invoke("delayShelf02", 1.2f);
		}
	}
	private void delayShelf02(){
		fadeInModule(floor03Zoom02[3], 10);
	}

	//本くっつき
	public void Btn_R03_Shelf02(int btnNum){
		// Each tap toggles one of sixteen books between 0 and 1, in any order. When all books
		// match the answer, the flag is saved and the open shelf is swapped in after 0.5 s plus 1
		// s.
		if(getBoolCheck("checkShelf02") == false){
			SoundManager.Instance.PlayPushButtonAudio();
			intShelf02Ct[btnNum] = countShelf02Num(btnNum, intShelf02Ct[btnNum]);
			if(checkArrayNum(intShelf02Ct, intShelf02AnsCt)){
				setBoolCheck("checkShelf02", true);
				inVisibleBtn();
				Invoke("nextShelf02", 0.5f);
			}
		}
	}
	/// <summary>
	/// Toggles between 0 and 1 and updates the book sprite; unlike the dial counters, this keeps
	/// the image's current size.
	/// </summary>
	private int countShelf02Num(int btnNum, int tarCt){
		tarCt++;
		if(tarCt > 1){
			tarCt = 0;
		}
		Image_Shelf02 [btnNum].GetComponent<Image> ().sprite = Sp_Shelf02_Num[tarCt];

		return tarCt;
	}
	private void nextShelf02(){
		SoundManager.Instance.PlayCoverOpenAudio();
		Invoke("Btn_R03_Shelf02_03", 1f);
	}
    public void Btn_R03_Shelf02_03()
    {
        fadeInModule(floor03Zoom03[3], 10);
    }

	//薬草取得
	public void Btn_R03_Get_Herb_00(){
		
		Btn_Get_Herb_00.SetActive (false);
        Image_Get_Herb_00.SetActive (false);
		hintManager.setHintCt (25);
		getItem("Item_Herb_00");
	}
	//薬草釜薬草はめる
	public void Btn_R05_Pot00_03(){
		// Fitting the herb uses it up, changes the lab sprite and swaps the level-1 pot panel.
		if(itemManager.getSelectItemName () == "Item_Herb_00"){
			delItem("Item_Herb_00");
			itemManager.closeItemPanel();
			setBoolCheck("setHerb00", true);
			SoundManager.Instance.PlayKira();
			FloorPanel05.GetComponent<Image> ().sprite = sp_Room05_03;
			fadeInModule(floor05Zoom03[0], 9);
		}
	}
	//フラスコ取得
	public void Btn_R05_Get_Flask_01(){
		// Tapping the flask spot with Item_Flask_00 selected exchanges it for Item_Flask_01 and
		// saves getFlask01, which saveLoad uses to hide this spot.
		if(itemManager.getSelectItemName () == "Item_Flask_00"){
			delItem("Item_Flask_00");
			itemManager.closeItemPanel();
			setBoolCheck("getFlask01", true);
			Btn_Get_Flask_01.SetActive (false);
			getItem("Item_Flask_01");
			hintManager.setHintCt (26);
			itemManager.visibleItemPanel("Item_Flask_01");
		}
	}

	//時計台制御
	public void Btn_R01_Machine00_00(){
		// Machine view by progress: solved, flask fitted, or empty.
		if(getBoolCheck("checkMachine") == true ){
			fadeInModule(floor01Zoom02[2], 1);
		}else if(getBoolCheck("setFlask01") == true ){
			fadeInModule(floor01Zoom01[2], 1);
		}else{
			fadeInModule(floor01Zoom00[2], 1);
		}
	}
	//フラスコはめた
	public void Btn_R01_Machine00_01(){
		// Fitting the flask uses it up, changes room 1's sprite to its last variant and swaps the
		// level-1 panel 1.2 s later.
		if(itemManager.getSelectItemName () == "Item_Flask_01"){
			delItem("Item_Flask_01");
			itemManager.closeItemPanel();
			setBoolCheck("setFlask01", true);
			inVisibleBtn();
			Set_Flask_01.SetActive(true);
			SoundManager.Instance.PlayPutCrystal();
			roomObjects[1].GetComponent<Image> ().sprite = sp_Room01_03;
			Invoke("delayFlask01", 1.2f);
		}
	}
	private void delayFlask01(){
		fadeInModule(floor01Zoom01[2], 9);
	}
	public void Btn_R01_Machine00_02(){
		fadeInModule(floor01Zoom02[2], 9);
	}

	//望遠鏡
	public void Btn_R06_Telescope00_00(){
		fadeInModule (floor06Zoom00[3], 1);
	}
	/// <summary>
	/// Each opening restarts the telescope sequence from step 0: any running sequence is stopped
	/// first, and code 36 starts it again 1.2 s after the view appears.
	/// </summary>
	public void Btn_R06_Telescope00_01(){

		setCompleteTelescope ();
		isTelescope = true;
		TelescopeCt = 0;
		fadeInModule(floor06Zoom01[3], 36);
	}
	//望遠鏡灯す前
	public void R06_LightTelescope(){
		// Same reset as R03_LightGolem, for three images.
		Image_Telescope [0].GetComponent<CanvasGroup> ().DOComplete ();
		Image_Telescope [1].GetComponent<CanvasGroup> ().DOComplete ();
		Image_Telescope [2].GetComponent<CanvasGroup> ().DOComplete ();
		Image_Telescope [0].GetComponent<CanvasGroup> ().alpha = 0f;
		Image_Telescope [1].GetComponent<CanvasGroup> ().alpha = 0f;
		Image_Telescope [2].GetComponent<CanvasGroup> ().alpha = 0f;
		fadeTelescope(TelescopeCt);
	}
	//望遠鏡の制御
	private void fadeTelescope(int TelescopeNum){
		// Same step chain as the golem: each of the seven steps fades one image in and out over
		// 1.2 s, about 8.4 s in all, and the chain stops after the last step.
		if(isTelescope){
			if(TelescopeNum < intTelescopeAarray.Length){
				Image_Telescope[intTelescopeAarray[TelescopeNum]].GetComponent<CanvasGroup>().DOFade(1f, 0.6f).OnComplete(()=> { fadeOutTelescope(TelescopeNum); });
			}
		}else{
			setCompleteTelescope();
		}
	}
	//望遠鏡制御
	private void fadeOutTelescope(int TelescopeNum){
		if (isTelescope) {
			Image_Telescope [intTelescopeAarray [TelescopeNum]].GetComponent<CanvasGroup> ().DOFade (0f, 0.6f).OnComplete (() => {nextTelescope(TelescopeNum);});
		} else {
			setCompleteTelescope();
		}
	}
	//望遠鏡プロパティ最終化
	private void setCompleteTelescope(){
		isTelescope = false;
		Image_Telescope [0].GetComponent<CanvasGroup> ().DOComplete ();
		Image_Telescope [1].GetComponent<CanvasGroup> ().DOComplete ();
		Image_Telescope [2].GetComponent<CanvasGroup> ().DOComplete ();
		Image_Telescope [0].GetComponent<CanvasGroup> ().alpha = 0f;
		Image_Telescope [1].GetComponent<CanvasGroup> ().alpha = 0f;
		Image_Telescope [2].GetComponent<CanvasGroup> ().alpha = 0f;
	}
	//望遠鏡次のループへ
	private void nextTelescope(int TelescopeNum){
		if (isTelescope) {
			TelescopeNum += 1;
			fadeTelescope (TelescopeNum);
		} else {
			setCompleteTelescope ();
		}
	}

	//時計台
	public void Btn_R01_Machine00(int btnNum){
		// Each press lights the lamp for the current step and is checked against 0, 1, 2, 0, 1, 0,
		// 2, the telescope order, with the shelf puzzle's spoil-and-reset rule. Solving saves
		// checkMachine and swaps the level-1 panel 1.2 s later.
		if(getBoolCheck("checkMachine") == false && isBtnMachineTab == true){
			Image_MachineCt[btnMachineCount].SetActive(true);
			SoundManager.Instance.PlayPushButtonAudio();
			if(checkMachinePatarn(btnNum)){
				inVisibleBtn();
				setBoolCheck("checkMachine", true);
				SoundManager.Instance.PlayCoverOpenAudio();
				Invoke("Btn_R01_Machine00_02", 1.2f);
			}
		}
	}
	//時計台パターン
	private bool checkMachinePatarn(int intPatarn){
		if(intMachineAnsCt[btnMachineCount] != intPatarn){
			isMachinePatarn = false;
		}
		if(btnMachineCount == intMachineAnsCt.Length-1 && isMachinePatarn){
			return true;
		}else{
			btnMachineCount++;
		}

		if(btnMachineCount > intMachineAnsCt.Length-1){
			btnMachineCount = 0;
			isBtnMachineTab = false;
			Invoke("resetMachine", 0.4f);
		}
		return false;
	}
	//時計台リスト
	public void resetMachine(){
		for(int i = 0; i < Image_MachineCt.Length; i++){
			Image_MachineCt[i].SetActive(false);
		}
		btnMachineCount = 0;
		isMachinePatarn = true;
		isBtnMachineTab = true;
	}
	public void Btn_R01_RestMachine00(){
		SoundManager.Instance.PlayPushButtonAudio();
		resetMachine();
	}

	//カード取得
	public void Btn_R01_Get_CupCard_00(){
		
		// Each card pickup runs CardCheck after storing its card.
		Btn_Get_CupCard_00.SetActive (false);
        Image_Get_CupCard_00.SetActive (false);
		getItem("Item_CupCard_00");
		CardCheck ();
	}

	//４段目１部屋の処理
	public void Btn_R01_Get_MoonCard_00(){
		
		Btn_Get_MoonCard_00.SetActive (false);
        Image_Get_MoonCard_00.SetActive (false);
		getItem("Item_MoonCard_00");
		CardCheck ();
	}
    //４段目１部屋の処理
    public void Btn_R01_Get_StarCard_00()
    {
        
        Btn_Get_StarCard_00.SetActive (false);
        Image_Get_StarCard_00.SetActive (false);
		getItem("Item_StarCard_00");
		CardCheck ();
	}
    //４段目１部屋の処理
    public void Btn_R01_Get_SunCard_00(){
		
		Btn_Get_SunCard_00.SetActive (false);
        Image_Get_SunCard_00.SetActive (false);
		getItem("Item_SunCard_00");
		CardCheck ();
	}
    //４段目１部屋の処理
    public void Btn_R01_Get_SwordCard_00()
    {
        
        Btn_Get_SwordCard_00.SetActive (false);
        Image_Get_SwordCard_00.SetActive (false);
		getItem("Item_SwordCard_00");
		CardCheck ();
	}
	//カードチェック
	public void CardCheck(){
		// Moves the hint counter to 27 once all five cards have been picked up. The flags stay set
		// after the cards are placed, so this condition still holds later.
		if ((getBoolCheck ("Item_SwordCard_00") == true) && (getBoolCheck ("Item_SunCard_00") == true) && (getBoolCheck ("Item_StarCard_00") == true) && (getBoolCheck ("Item_MoonCard_00") == true) && (getBoolCheck ("Item_CupCard_00") == true)) {
			hintManager.setHintCt(27);
		}
	}

	//魔方陣
	public void Btn_R04_MagicCircle00_00(){
		// Circle view: finished variant once R04_MagicCircle is saved.
		if(getBoolCheck("R04_MagicCircle")){
			fadeInModule(floor04Zoom01[2], 1);
		}else{
			fadeInModule(floor04Zoom00[3], 1);
		}
	}
	//魔方陣セット
	public void Btn_R04_MagicCirclePanel(int btnNum){
		// Tapping an empty slot places the selected card: it leaves the item list, its code goes
		// into intBlackCt, and slot + 1 goes into its Set* key. Tapping a filled slot returns the
		// card through getItem and clears both the slot and the key. Neither happens once the
		// circle is solved.
		if(getBoolCheck("R04_MagicCircle") == false){
			if(intBlackCt[btnNum] == 0){
				if(itemManager.getSelectItemName () == "Item_CupCard_00"){
					SoundManager.Instance.PlayStickerOn();
					delItem("Item_CupCard_00");
					intBlackCt[btnNum] = 1;
					Image_Card [btnNum].SetActive(true);
					Image_Card [btnNum].GetComponent<Image> ().sprite = Sp_Card[0];
					Image_Card [btnNum].GetComponent<Image> ().color = new Color (1, 1, 1, 1);
					// The Set* keys are written without PlayerPrefs.Save; they reach disk with the
					// next Save, which every setBoolCheck call issues.
					PlayerPrefs.SetInt ("SetCup", btnNum + 1);
				}else if(itemManager.getSelectItemName () == "Item_MoonCard_00"){
					SoundManager.Instance.PlayStickerOn();
					delItem("Item_MoonCard_00");
					intBlackCt[btnNum] = 2;
					Image_Card [btnNum].SetActive(true);
					Image_Card [btnNum].GetComponent<Image> ().sprite = Sp_Card[1];
					Image_Card [btnNum].GetComponent<Image> ().color = new Color (1, 1, 1, 1);
					PlayerPrefs.SetInt ("SetMoon", btnNum + 1);
				}else if(itemManager.getSelectItemName () == "Item_StarCard_00"){
					SoundManager.Instance.PlayStickerOn();
					delItem("Item_StarCard_00");
					intBlackCt[btnNum] = 3;
					Image_Card [btnNum].SetActive(true);
					Image_Card [btnNum].GetComponent<Image> ().sprite = Sp_Card[2];
					Image_Card [btnNum].GetComponent<Image> ().color = new Color (1, 1, 1, 1);
					PlayerPrefs.SetInt ("SetStar", btnNum + 1);
				}else if(itemManager.getSelectItemName () == "Item_SunCard_00"){
					SoundManager.Instance.PlayStickerOn();
					delItem("Item_SunCard_00");
					intBlackCt[btnNum] = 4;
					Image_Card [btnNum].SetActive(true);
					Image_Card [btnNum].GetComponent<Image> ().sprite = Sp_Card[3];
					Image_Card [btnNum].GetComponent<Image> ().color = new Color (1, 1, 1, 1);
					PlayerPrefs.SetInt ("SetSun", btnNum + 1);
				}else if(itemManager.getSelectItemName () == "Item_SwordCard_00"){
					SoundManager.Instance.PlayStickerOn();
					delItem("Item_SwordCard_00");
					intBlackCt[btnNum] = 5;
					Image_Card [btnNum].SetActive(true);
					Image_Card [btnNum].GetComponent<Image> ().sprite = Sp_Card[4];
					Image_Card [btnNum].GetComponent<Image> ().color = new Color (1, 1, 1, 1);
					PlayerPrefs.SetInt ("SetSword", btnNum + 1);
				}
				// Runs after any tap on an empty slot, even when no card was selected; the check
				// cannot pass then, because this slot is still 0.
				Image_Card [btnNum].GetComponent<Image> ().SetNativeSize ();
				// With all five slots correct (cup, moon, sword, star, sun), R04_MagicCircle is
				// saved, the basement sprite changes, and the finished view is swapped in 1.2 s
				// later.
				if(checkArrayNum(intBlackCt, intBlackAnsCt)){
					SoundManager.Instance.PlayCoverOpenAudio();
					setBoolCheck("R04_MagicCircle", true);
					FloorPanel04.GetComponent<Image> ().sprite = sp_Room04_01;
					SoundManager.Instance.PlayKira();
					inVisibleBtn();
					Invoke("Btn_R04_MagicCircle00_01", 1.2f);
				}
			}else{
				// The sprite and alpha are cleared before the slot is deactivated, so the slot
				// starts blank when it is filled again.
				Image_Card [btnNum].GetComponent<Image> ().sprite = null;
				Image_Card [btnNum].GetComponent<Image> ().color = new Color (1, 1, 1, 0f);
				Image_Card [btnNum].SetActive(false);
				switch (intBlackCt[btnNum]){
					case 1:
						getItem("Item_CupCard_00");
						PlayerPrefs.SetInt ("SetCup", 0);
                        break;
					case 2:
						getItem("Item_MoonCard_00");
						PlayerPrefs.SetInt ("SetMoon", 0);
                        break;
					case 3:
						getItem("Item_StarCard_00");
						PlayerPrefs.SetInt ("SetStar", 0);
                        break;
					case 4:
						getItem("Item_SunCard_00");
						PlayerPrefs.SetInt ("SetSun", 0);
                        break;
					case 5:
						getItem("Item_SwordCard_00");
						PlayerPrefs.SetInt ("SetSword", 0);
                        break;
				}
				intBlackCt [btnNum] = 0;
			}
		}
	}
	public void Btn_R04_MagicCircle00_01(){
		fadeInModule(floor04Zoom01[2], 9);
	}

	//ラス鍵取得
	public void Btn_R04_Get_LastKey_00(){
		
		Btn_Get_LastKey_00.SetActive (false);
        Image_Get_LastKey_00.SetActive (false);
		hintManager.setHintCt (28);
		getItem("Item_LastKey_00");
	}

}
