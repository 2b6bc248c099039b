/*
 * Keeps the player's inventory in up to five slot buttons and shows an enlarged view of one item
 * at a time. setItemList fills the first empty slot with the sprite that has the item's name and
 * stores that name in PlayerPrefs under the slot's key. Start reads those keys back to rebuild the
 * slots, and delItemList undoes both steps. Tapping a slot makes checkBtnItem cycle it through
 * select, open and close, and getSelectItemName passes the selected item to other code. Opening
 * the panel hides any ads GameManager reports as showing, and closing it shows exactly those
 * again.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemManager:MonoBehaviour
{
	/// <summary>
	/// Shown together with itemBackPanel while an item is enlarged; closeItemPanel hides both.
	/// </summary>
	public GameObject ItemPanel;
	public GameObject itemBackPanel;
	/// <summary>
	/// Its Image gets the enlarged item's sprite, looked up by name through getSprite, and is set
	/// back to null on close.
	/// </summary>
	public GameObject ItemImagePanel;
	/// <summary>
	/// Every sprite an item can have. setItemList and getSprite match entries by sprite name, so
	/// item names passed in must equal these names exactly.
	/// </summary>
	public Sprite[] ItemSprite;
	/// <summary>
	/// Extra panels matched by GameObject name against the item name; the first match is activated
	/// while that item is enlarged.
	/// </summary>
	public GameObject[] ItemTargetPanel;
	/// <summary>
	/// Inventory slots; a slot counts as empty when its Image sprite is null. StateBtn and
	/// strItemNum hold five entries and are indexed by slot, so this array must not hold more than
	/// five buttons.
	/// </summary>
	public GameObject[] ItemListButton;
	/// <summary>
	/// Must carry the GameManager component fetched in Start, because the panel methods read and
	/// change its ad flags.
	/// </summary>
	public GameObject GameObj;
	private GameManager gameManager;
	public HintManager hintManager;
	private GameObject selectItemPanel;
	private bool isFadeIn;
	private float alfa;
	public GameObject TextBox;
	public GameObject Text;
	/// <summary>
	/// Each is set when visibleItemPanel hid the matching ad, so that closeItemPanel shows again
	/// only the ads it hid.
	/// </summary>
	private bool itemAdfuri0 = false,itemAdfuri1=false,itemAdfuri2=false,itemAdfuri3=false;

	//アイテムボタンの状態
	public enum btnState{
		/// <summary>
		/// Tap cycle of one slot: NO_SELECT, then SELECT, then ITEM_PANEL, then back to NO_SELECT,
		/// driven by checkBtnItem.
		/// </summary>
		NO_SELECT = 0,
		SELECT = 1,
		ITEM_PANEL = 2,
	}

	//どのアイテムボタンを使用するかを判定
	private enum selectBtn{
		btn00 = 0,
		btn01 = 1,
		btn02 = 2,
		btn03 = 3,
		btn04 = 4,
		/// <summary>
		/// Marks that no slot is selected; btn00 to btn04 are cast to int and used directly as slot
		/// indices.
		/// </summary>
		noBtn  = 5,
	}

	private float fadeSpeed = 0.01f;

	//どのアイテムボタンが押されているかのステータス
	private btnState[] StateBtn = new btnState[5];
	//選択ボタンの番号
	private selectBtn selectBtnNum = selectBtn.noBtn;
	//ボタンの番号を割り当てる場所
	private selectBtn[] setBtnNum = {selectBtn.btn00,selectBtn.btn01,selectBtn.btn02,selectBtn.btn03,selectBtn.btn04,selectBtn.noBtn};
	//アイテムのSpriteの名前
	private string selectSpriteName = string.Empty;
	//アイテムの情報を入れる記号
	private string[] strItemNum = {"item0","item1","item2","item3","item4"};

	void Start(){
		// Has to be set before any panel opens, since visibleItemPanel and closeItemPanel call
		// into gameManager.
		gameManager = GameObj.GetComponent<GameManager>();
		//アイテムボタンを非表示にする
		for(int i=0;i<ItemListButton.Length;i++){
			// Slots start hidden; setItemList activates each slot it fills.
			ItemListButton[i].SetActive(false);
		}
		//アイテムの情報がPlayerPrefs内に残っていないかチェック
		for(int i=0;i<strItemNum.Length;i++){
			// The key is deleted before setItemList runs because setItemList saves under the index
			// of the first empty slot, which may be a different key. Example, with every slot
			// starting without a sprite: if only item2 holds a name, it is removed, placed in slot
			// 0 and saved as item0, so saved items move together toward slot 0.
			if(PlayerPrefs.GetString(strItemNum[i],string.Empty) != string.Empty){
				string tempStr = PlayerPrefs.GetString(strItemNum[i]);
				PlayerPrefs.DeleteKey(strItemNum[i]);
				setItemList(tempStr);
			}
		}
	}
	
	/// <summary>
	/// Advances one slot through its tap cycle; the pushItemBtn methods pass in the slot index.
	/// </summary>
	private void checkBtnItem(int btnNum){
		switch(StateBtn[btnNum]){
		case btnState.NO_SELECT :
			//選択状態の初期化
			if(selectBtnNum != selectBtn.noBtn){
				StateBtn[(int)selectBtnNum] = btnState.NO_SELECT;
				ItemListButton[(int)selectBtnNum].GetComponent<Image>().color = new Color(255,255,255,0.4f);
			}
			StateBtn[btnNum] = btnState.SELECT;
			ItemListButton[btnNum].GetComponent<Image>().color = new Color(255,255,255,1);
			// This name is what getSelectItemName returns while the slot stays selected.
			selectSpriteName = ItemListButton[btnNum].GetComponent<Image>().sprite.name;
			selectBtnNum = setBtnNum[btnNum];
			break;
		case btnState.SELECT :
			// closeItemPanel puts every slot back to NO_SELECT and empties selectSpriteName, so
			// while the panel is open getSelectItemName returns an empty string. This slot's state
			// is then set to ITEM_PANEL after the panel opens.
			closeItemPanel();
			visibleItemPanel(ItemListButton[btnNum].GetComponent<Image>().sprite.name);
			StateBtn[btnNum] = btnState.ITEM_PANEL;
			break;
		case btnState.ITEM_PANEL :
			// The third tap closes the panel and clears the selection, so the next tap on this
			// slot starts a new cycle.
			closeItemPanel();
			StateBtn[btnNum] = btnState.NO_SELECT;
			//選択状態の初期化
			selectBtnNum = selectBtn.noBtn;
			break;
		}
	}

	/// <summary>
	/// Entry points for the five slot buttons, each passing its own fixed slot index.
	/// </summary>
	public void pushItemBtn00(){
		checkBtnItem(0);
	}

	public void pushItemBtn01(){
		checkBtnItem(1);
	}
	public void pushItemBtn02(){
		checkBtnItem(2);
	}
	public void pushItemBtn03(){
		checkBtnItem(3);
	}
	public void pushItemBtn04(){
		checkBtnItem(4);
	}

	//アイテムボタンのセット
	public void setItemList(string targetStr){
		//アイテムのボタンが有効かの判定
		for(int i=0;i<ItemListButton.Length;i++){
			//Imageの有無
			if(ItemListButton[i].GetComponent<Image>().sprite == null){
				// Only the first slot without a sprite is filled. If targetStr matches no sprite,
				// or every slot already has one, nothing is added or saved.
				for(int j=0;j<ItemSprite.Length;j++){
					//Spriteを探す
					if(ItemSprite[j].name == targetStr){
						Resources.UnloadUnusedAssets();
						StateBtn[i] = btnState.NO_SELECT;
						ItemListButton[i].SetActive(true);
						ItemListButton[i].GetComponent<Image>().sprite = ItemSprite[j];
						ItemListButton[i].GetComponent<Image>().color = new Color(255,255,255,0.4f);
						//アイテムの情報を保存
						PlayerPrefs.SetString(strItemNum[i],targetStr);
						// Save writes the preferences at once, so the slot survives a restart and
						// Start can restore it.
						PlayerPrefs.Save();
						// Returning after the first fill keeps one call from putting the item into
						// more than one slot.
						return;
					}
				}
			}
		}
	}

	//アイテムパネルの表示
	public void visibleItemPanel(string targetStr){
		// getSprite returns null for an unknown name, which leaves the enlarged image blank.
		ItemImagePanel.GetComponent<Image>().sprite = getSprite(targetStr);
		ItemPanel.SetActive(true);
		itemBackPanel.SetActive(true);
		//広告
		if(gameManager.getNowAdfuri00()){
			itemAdfuri0 = true;
			gameManager.setNowAdfuri00(false);
			if (Application.systemLanguage != SystemLanguage.Japanese) {
				gameManager.hideNative();
			}else{
				AdfurikunUtility.instance.hideCustomSizeAd(gameManager.getAd0());
			}
		}
		if(gameManager.getNowAdfuri01()){
			itemAdfuri1 = true;
			gameManager.setNowAdfuri01(false);
			if (Application.systemLanguage != SystemLanguage.Japanese) {
				gameManager.hideNative();
			}else{
				AdfurikunUtility.instance.hideCustomSizeAd(gameManager.getAd1());
			}
		}
		if(gameManager.getNowAdfuri2()){
			itemAdfuri2 = true;
			gameManager.setNowAdfuri2(false);
			if (Application.systemLanguage != SystemLanguage.Japanese) {
				gameManager.hideNative();
			}else{
				AdfurikunUtility.instance.hideCustomSizeAd(gameManager.getAd2());
			}
		}
		if(gameManager.getNowAdfuri3()){
			itemAdfuri3 = true;
			gameManager.setNowAdfuri3(false);
			if (Application.systemLanguage != SystemLanguage.Japanese) {
				gameManager.hideNative();
			}else{
				AdfurikunUtility.instance.hideCustomSizeAd(gameManager.getAd3());
			}
		}

		//表示するパネルを探す
		for(int i=0;i<ItemTargetPanel.Length;i++){
			// Matches by GameObject name. The break after the caption ends the loop, so only the
			// first matching panel is shown; if nothing matches, the text box stays hidden.
			if(ItemTargetPanel[i].name == targetStr){
				ItemTargetPanel[i].SetActive(true);
				selectItemPanel = ItemTargetPanel[i];
				TextBox.SetActive(true);

				//日本語
				if (Application.systemLanguage == SystemLanguage.Japanese) {
					// An item name not listed here leaves the caption unchanged; when called from
					// checkBtnItem, closeItemPanel has just set it to empty.
					switch (targetStr) {
					case "Item_Bellows_00":
						Text.GetComponent<Text>().text = "ふいごだ。";
						break;
					case "Item_Bellows_01":
						Text.GetComponent<Text>().text = "ふいごだ。";
						break;
					case "Item_BlueCrystal_00":
						Text.GetComponent<Text>().text = "青の水晶玉だ。";
						break;
					case "Item_Bottle_00":
						Text.GetComponent<Text>().text = "ビンだ。";
						break;
					case "Item_Broom_00":
						Text.GetComponent<Text>().text = "ほうきだ。";
						break;
					case "Item_CupCard_00":
						Text.GetComponent<Text>().text = "杯のカードだ。";
						break;
					case "Item_ExtraItem_00":
						Text.GetComponent<Text>().text = "指輪だ。";
						break;
					case "Item_ExtraItem_01":
						Text.GetComponent<Text>().text = "指輪だ。";
						break;
					case "Item_ExtraItem_02":
						Text.GetComponent<Text>().text = "指輪だ。";
						break;
					case "Item_ExtraItem_03":
						Text.GetComponent<Text>().text = "指輪だ。";
						break;
					case "Item_ExtraItem_04":
						Text.GetComponent<Text>().text = "指輪だ。";
						break;
					case "Item_Flask_00":
						Text.GetComponent<Text>().text = "フラスコだ。";
						break;
					case "Item_Flask_01":
						Text.GetComponent<Text>().text = "薬品の入ったフラスコだ。";
						break;
					case "Item_Goblet_00":
						Text.GetComponent<Text>().text = "ゴブレットだ。";
						break;
					case "Item_GolemArm_00":
						Text.GetComponent<Text>().text = "何かの部品だ。";
						break;
					case "Item_GreenCrystal_00":
						Text.GetComponent<Text>().text = "緑の水晶玉だ。";
						break;
					case "Item_Hammer_00":
						Text.GetComponent<Text>().text = "ネイルハンマーだ。";
						break;
					case "Item_Herb_00":
						Text.GetComponent<Text>().text = "ハーブだ。";
						break;
					case "Item_HourHand_00":
						Text.GetComponent<Text>().text = "何かの部品だ。";
						break;
					case "Item_InkBottle_00":
						Text.GetComponent<Text>().text = "インクの入ったビンだ。";
						break;
					case "Item_InkBottle_01":
						Text.GetComponent<Text>().text = "インクの入っていないビンだ。";
						break;
					case "Item_LastKey_00":
						Text.GetComponent<Text>().text = "どこかの鍵だ。";
						break;
					case "Item_Lever_00":
						Text.GetComponent<Text>().text = "レバーだ。";
						break;
					case "Item_Match_00":
						Text.GetComponent<Text>().text = "マッチだ。";
						break;
					case "Item_MinuteHand_00":
						Text.GetComponent<Text>().text = "何かの部品だ。";
						break;
					case "Item_Mirror_00":
						Text.GetComponent<Text>().text = "手鏡だ。";
						break;
					case "Item_MoonCard_00":
						Text.GetComponent<Text>().text = "月のカードだ。";
						break;
					case "Item_RedCrystal_00":
						Text.GetComponent<Text>().text = "赤の水晶玉だ。";
						break;
					case "Item_SmallKey_00":
						Text.GetComponent<Text>().text = "小さな鍵だ。";
						break;
					case "Item_StarCard_00":
						Text.GetComponent<Text>().text = "星のカードだ。";
						break;
					case "Item_SunCard_00":
						Text.GetComponent<Text>().text = "太陽のカードだ。";
						break;
					case "Item_SwordCard_00":
						Text.GetComponent<Text>().text = "剣のカードだ。";
						break;
					case "Item_WatchHands_00":
						Text.GetComponent<Text>().text = "時計の針だ。";
						break;
					}
					break;
				}else{
					// Same item names as the Japanese branch, with English captions for every
					// other system language.
					switch(targetStr){
					case "Item_Bellows_00":
						Text.GetComponent<Text>().text = "It's fluffy.";
						break;
					case "Item_Bellows_01":
						Text.GetComponent<Text>().text = "It's fluffy.";
						break;
					case "Item_BlueCrystal_00":
						Text.GetComponent<Text>().text = "A blue crystal ball.";
						break;
					case "Item_Bottle_00":
						Text.GetComponent<Text>().text = "Bin.";
						break;
					case "Item_Broom_00":
						Text.GetComponent<Text>().text = "A broom.";
						break;
					case "Item_CupCard_00":
						Text.GetComponent<Text>().text = "It's a cup of cards.";
						break;
					case "Item_ExtraItem_00":
						Text.GetComponent<Text>().text = "The ring.";
						break;
					case "Item_ExtraItem_01":
						Text.GetComponent<Text>().text = "The ring.";
						break;
					case "Item_ExtraItem_02":
						Text.GetComponent<Text>().text = "The ring.";
						break;
					case "Item_ExtraItem_03":
						Text.GetComponent<Text>().text = "The ring.";
						break;
					case "Item_ExtraItem_04":
						Text.GetComponent<Text>().text = "The ring.";
						break;
					case "Item_Flask_00":
						Text.GetComponent<Text>().text = "Flask.";
						break;
					case "Item_Flask_01":
						Text.GetComponent<Text>().text = "Flask containing chemicals.";
						break;
					case "Item_Goblet_00":
						Text.GetComponent<Text>().text = "It's a goblet.";
						break;
					case "Item_GolemArm_00":
						Text.GetComponent<Text>().text = "It is a part of something.";
						break;
					case "Item_GreenCrystal_00":
						Text.GetComponent<Text>().text = "Green crystal ball.";
						break;
					case "Item_Hammer_00":
						Text.GetComponent<Text>().text = "It is a nail hammer.";
						break;
					case "Item_Herb_00":
						Text.GetComponent<Text>().text = "Herbal.";
						break;
					case "Item_HourHand_00":
						Text.GetComponent<Text>().text = "It is a part of something.";
						break;
					case "Item_InkBottle_00":
						Text.GetComponent<Text>().text = "Bin containing ink.";
						break;
					case "Item_InkBottle_01":
						Text.GetComponent<Text>().text = "This is a bin without ink.";
						break;
					case "Item_LastKey_00":
						Text.GetComponent<Text>().text = "Somewhere on the key.";
						break;
					case "Item_Lever_00":
						Text.GetComponent<Text>().text = "Lever";
						break;
					case "Item_Match_00":
						Text.GetComponent<Text>().text = "Match.";
						break;
					case "Item_MinuteHand_00":
						Text.GetComponent<Text>().text = "It is a part of something.";
						break;
					case "Item_Mirror_00":
						Text.GetComponent<Text>().text = "Hand mirror.";
						break;
					case "Item_MoonCard_00":
						Text.GetComponent<Text>().text = "The moon card.";
						break;
					case "Item_RedCrystal_00":
						Text.GetComponent<Text>().text = "A red crystal ball.";
						break;
					case "Item_SmallKey_00":
						Text.GetComponent<Text>().text = "It's a small key.";
						break;
					case "Item_StarCard_00":
						Text.GetComponent<Text>().text = "A star card.";
						break;
					case "Item_SunCard_00":
						Text.GetComponent<Text>().text = "It is a sun card.";
						break;
					case "Item_SwordCard_00":
						Text.GetComponent<Text>().text = "Card of the sword.";
						break;
					case "Item_WatchHands_00":
						Text.GetComponent<Text>().text = "The hands of the watch.";
						break;
					}
					break;
				}
			}
		}
	}

	/// <summary>
	/// Handler for the close button: plays the move sound, then closes the panel.
	/// </summary>
	public void pushCloseBtn(){
		SoundManager.Instance.PlaymoveAudio();
		closeItemPanel();
	}

	//アイテムパネルを非表示にする
	public void closeItemPanel(){
		//広告
		if (itemAdfuri0) {
			// Reverses visibleItemPanel: each ad hidden there is shown again and its GameManager
			// flag is set back to true. Calling this with no panel open leaves every ad as it is.
			itemAdfuri0 = false;
			gameManager.setNowAdfuri00 (true);
			if (Application.systemLanguage != SystemLanguage.Japanese) {
				gameManager.showNative(0);
			} else {
				AdfurikunUtility.instance.showCustomSizeAd (gameManager.getAd0 ());
			}
		}
		if (itemAdfuri1) {
			itemAdfuri1 = false;
			gameManager.setNowAdfuri01 (true);
			if (Application.systemLanguage != SystemLanguage.Japanese) {
				gameManager.showNative(1);
			} else {
				AdfurikunUtility.instance.showCustomSizeAd (gameManager.getAd1 ());
			}
		}
		if (itemAdfuri2) {
			itemAdfuri2 = false;
			gameManager.setNowAdfuri2(true);
			if (Application.systemLanguage != SystemLanguage.Japanese) {
				gameManager.showNative(2);
			} else {
				AdfurikunUtility.instance.showCustomSizeAd (gameManager.getAd2 ());
			}
		}
		if (itemAdfuri3) {
			itemAdfuri3 = false;
			gameManager.setNowAdfuri3(true);
			if (Application.systemLanguage != SystemLanguage.Japanese) {
				gameManager.showNative(3);
			} else {
				AdfurikunUtility.instance.showCustomSizeAd (gameManager.getAd3 ());
			}
		}

		// Resets the panel UI whether or not a panel was open, which lets checkBtnItem call this
		// before opening a new one.
		ItemImagePanel.GetComponent<Image>().sprite = null;
		ItemPanel.SetActive(false);
		itemBackPanel.SetActive(false);
		Text.GetComponent<Text>().text = string.Empty;
		TextBox.SetActive(false);
		selectItemPanel = null;
		//全ての子アイテムを非表示にする
		for(int i=0;i<ItemTargetPanel.Length;i++){
			ItemTargetPanel[i].SetActive(false);
		}
		//アイテムボタンの状態初期化
		for(int i=0;i<ItemListButton.Length;i++){
			// Every slot returns to NO_SELECT at 0.4 alpha. selectBtnNum is not reset here; the
			// next NO_SELECT tap dims that slot before selecting another.
			StateBtn[i] = btnState.NO_SELECT;
			ItemListButton[i].GetComponent<Image>().color = new Color(255,255,255,0.4f);
			selectSpriteName = string.Empty;
		}
	}

	//アイテムボタンから削除
	public void delItemList(string targetName){
		//アイテムのボタンが有効かの判定
		for(int i=0;i<ItemListButton.Length;i++){
			// Clears only the first slot holding that sprite name. Other slots stay where they
			// are, so the freed slot is the next one setItemList fills.
			if(ItemListButton[i].GetComponent<Image>().sprite != null &&
			   ItemListButton[i].GetComponent<Image>().sprite.name == targetName){
				ItemListButton[i].SetActive(false);
				ItemListButton[i].GetComponent<Image>().sprite = null;
				ItemListButton[i].GetComponent<Image>().color = new Color(255,255,255,0.4f);
				//削除したものを選択していたら選択を解除する
				if(i == (int)selectBtnNum){
					selectSpriteName = string.Empty;
					selectBtnNum = selectBtn.noBtn;
				}
				//アイテムの情報を削除
				PlayerPrefs.SetString(strItemNum[i],string.Empty);
				// Removing the key keeps Start from restoring the item. No Save follows here, so
				// the removal is stored only when PlayerPrefs is next saved.
				PlayerPrefs.DeleteKey(strItemNum[i]);
				break;
			}
		}
	}

	/// <summary>
	/// Linear search of ItemSprite by name; returns null when nothing matches.
	/// </summary>
	Sprite getSprite(string tarSpriteName){
		Sprite tempSprite = null;
		for(int i=0;i<ItemSprite.Length;i++){
			if(ItemSprite[i].name == tarSpriteName){
				tempSprite = ItemSprite[i];
				break;
			}
		}
		return tempSprite;
	}

	/// <summary>
	/// Empty when no slot is selected and after closeItemPanel has run.
	/// </summary>
	public string getSelectItemName(){
		return selectSpriteName;
	}

	//int配列を比較
	bool checkArrayNum(int[] checkTarArray,int[] checkAnsArray){
		int i = 0;
		bool isCorrect = true;
		foreach(int intTar in checkTarArray){
			if(intTar != checkAnsArray[i]){
				isCorrect = false;
			}
			i++;
		}
		return isCorrect;
	}

	//アクション処理が完了したか
	//PlyaerPrefsからboolに変換
	bool getBoolCheck(string strBoolName){
		if(PlayerPrefs.GetInt(strBoolName) == 1){
			return true;
		}else{
			return false;
		}
	}

	//アクション処理が完了したか
	//boolからPlyaerPrefsに変換
	void setBoolCheck(string strBoolName,bool isTar){
		if(isTar){
			PlayerPrefs.SetInt(strBoolName,1);
		}else{
			PlayerPrefs.SetInt(strBoolName,0);
		}
	}
	//PlyaerPrefsからboolに変換
	public bool getBoolCheck1(string strBoolName){
		// GetInt returns 0 for a missing key, so a flag that was never set reads as false.
		if(PlayerPrefs.GetInt(strBoolName) == 1){
			return true;
		}else{
			return false;
		}
	}
	
	//アクション処理が完了したか
	//boolからPlyaerPrefsに変換
	public void setBoolCheck1(string strBoolName,bool isTar){
		// Stores the flag as 1 or 0 for getBoolCheck1 to read; nothing here calls Save.
		if(isTar){
			PlayerPrefs.SetInt(strBoolName,1);
		}else{
			PlayerPrefs.SetInt(strBoolName,0);
		}
	}
}
