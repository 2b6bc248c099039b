/*
 * Plays sound effects on one shared AudioSource and music on a second one, with a slider
 * controlling each one's volume. Start loads the saved volumes, 0.5 by default, into both sliders
 * and sources. Update checks each slider every frame and, when the value has changed, applies it
 * and stores it in PlayerPrefs. Each Play method assigns its clip to the effect source and plays
 * it, so starting an effect cuts off any effect already playing.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundManager : MonoBehaviour {

#region SoundBGM
	public Slider slider;
	public Slider BgmSlider;
	/// <summary>
	/// Last slider value applied to the effect source; Update compares against it so volume and
	/// PlayerPrefs are written only when the slider actually moves.
	/// </summary>
	private float level;
	private float bgmlevel;

	//シングルトン処理
	private static SoundManager instance;
	public static SoundManager Instance{
		get{
			// Found by a scene search on first use and cached; it stays null, with an error
			// logged, if the scene has no SoundManager.
			if(instance == null){
				instance = (SoundManager)FindObjectOfType(typeof(SoundManager));

				if(instance == null){
					Debug.LogError("SoundManager Instance Error");
				}
			}

			return instance;
		}
	}
#endregion

	public AudioSource audioSource;
	public AudioSource bgmSource;
	public AudioClip decisionAudio;
	public AudioClip getItemAudio;
	public AudioClip donotOpenDoorAudio;
	public AudioClip coverOpenAudio;
	public AudioClip knobAudio;
	public AudioClip putCupAudio;
	public AudioClip pushButtonAudio;
	public AudioClip openDoorAudio;
	public AudioClip moveAudio;
	public AudioClip switchOn;
	public AudioClip KeyOpen;
	public AudioClip GetBoneDog;
	public AudioClip TapDog;
	public AudioClip CoinInsert;
	public AudioClip WrenchRotate;
	public AudioClip Roasting;
	public AudioClip hikidoOpen;
	public AudioClip CatCry;
	public AudioClip StickerOn;
	public AudioClip Scissors;
	public AudioClip hikidoOpen2;
	public AudioClip putHummer;
	public AudioClip StoneBreak;
	public AudioClip WarterDrop;
	public AudioClip WoodPut;
	public AudioClip Fire;
	public AudioClip OyuSosogu;
	public AudioClip putMasu;
	public AudioClip Shishiodoshi;
	public AudioClip OpenPaint;
	public AudioClip BellowsWindow;
	public AudioClip PutCrystal;
	public AudioClip BreakGlass;
	public AudioClip LoboOn;
	public AudioClip OpenBaseDoor;
	public AudioClip GetBlueCrystal;
	public AudioClip WaterDrop;
	public AudioClip Smoke;
	public AudioClip LeverDown;
	public AudioClip Kira;

	void Start(){
		slider.value = PlayerPrefs.GetFloat("SEVol",0.5f);
		// The level is copied after the slider is set, so the first Update sees no change and does
		// not write the stored volume again.
		level = slider.value; 
		audioSource.volume = slider.value;
		BgmSlider.value = PlayerPrefs.GetFloat("BGMVol",0.5f);
		bgmlevel = BgmSlider.value; 
		bgmSource.volume = BgmSlider.value;
	}

	void Update(){
		// SetFloat here has no Save call, so the new volume is stored only when PlayerPrefs is
		// next saved.
		if (slider.value != level) {
			level = slider.value; 
			audioSource.volume = slider.value;
			PlayerPrefs.SetFloat("SEVol",audioSource.volume);
		}
		if (BgmSlider.value != bgmlevel) {
			bgmlevel = BgmSlider.value; 
			bgmSource.volume = BgmSlider.value;
			PlayerPrefs.SetFloat("BGMVol",bgmSource.volume);
		}
	}

	//SE
	public void StopAudioSE ()
	{
		// Stops only the effect source; music on bgmSource keeps playing.
		audioSource.Stop ();
	}

	public void PlayKira (){
		// Like every Play method below, this replaces the effect source's clip, so any effect
		// still sounding stops.
		audioSource.clip = Kira;
		audioSource.Play ();
	}

	public void PlaySmoke (){
		audioSource.clip = Smoke;
		audioSource.Play ();
	}

	public void PlayLeverDown (){
		audioSource.clip = LeverDown;
		audioSource.Play ();
	}

	public void PlayWaterDrop (){
		audioSource.clip = WaterDrop;
		audioSource.Play ();
	}

	public void PlayGetBlueCrystal (){
		audioSource.clip = GetBlueCrystal;
		audioSource.Play ();
	}

	public void PlayOpenBaseDoor (){
		audioSource.clip = OpenBaseDoor;
		audioSource.Play ();
	}

	public void PlayBreakGlass (){
		audioSource.clip = BreakGlass;
		audioSource.Play ();
	}

	public void PlayLoboOn (){
		audioSource.clip = LoboOn;
		audioSource.Play ();
	}

	//水晶を置いたとき
	public void PlayPutCrystal (){
		audioSource.clip = PutCrystal;
		audioSource.Play ();
	}
	//ふいごの窓の開閉
	public void PlayBellwsWindow (){
		audioSource.clip = BellowsWindow;
		audioSource.Play ();
	}

	//絵の額縁を取ったとき
	public void PlayOpenPaint (){
		audioSource.clip = OpenPaint;
		audioSource.Play ();
	}

	public void PlayShishiodoshi (){
		audioSource.clip = Shishiodoshi;
		audioSource.Play ();
	}

	public void PlayputMasu (){
		audioSource.clip = putMasu;
		audioSource.Play ();
	}

	public void PlayOyuSosogu (){
		audioSource.clip = OyuSosogu;
		audioSource.Play ();
	}

	public void PlayFire (){
		audioSource.clip = Fire;
		audioSource.Play ();
	}

	public void PlayWoodPut (){
		audioSource.clip = WoodPut;
		audioSource.Play ();
	}

	public void PlayWarterDrop (){
		// Uses the WarterDrop clip, a separate inspector field from the WaterDrop clip that
		// PlayWaterDrop plays.
		audioSource.clip = WarterDrop;
		audioSource.Play ();
	}

	public void PlayStoneBreak (){
		audioSource.clip = StoneBreak;
		audioSource.Play ();
	}

	public void PlayputHummer(){
		audioSource.clip = putHummer;
		audioSource.Play ();
	}

	public void PlayhikidoOpen2(){
		audioSource.clip = hikidoOpen2;
		audioSource.Play ();
	}
	public void PlayScissors(){
		audioSource.clip = Scissors;
		audioSource.Play ();
	}

	public void PlayStickerOn(){
		audioSource.clip = StickerOn;
		audioSource.Play ();
	}

	public void PlayCatCry(){
		audioSource.clip = CatCry;
		audioSource.Play ();
	}

	public void PlayhikidoOpen(){
		audioSource.clip = hikidoOpen;
		audioSource.Play ();
	}

	public void PlayRoasting(){
		audioSource.clip = Roasting;
		audioSource.Play ();
	}

	public void PlayWrenchRotate(){
		audioSource.clip = WrenchRotate;
		audioSource.Play ();
	}

	public void PlayCoinInsert(){
		audioSource.clip = CoinInsert;
		audioSource.Play ();
	}

	public void PlayGetTapDog(){
		audioSource.clip = TapDog;
		audioSource.Play ();
	}

	public void PlayGetBoneDog(){
		audioSource.clip = GetBoneDog;
		audioSource.Play ();
	}

	public void PlayKeyOpen(){
		audioSource.clip = KeyOpen;
		audioSource.Play ();
	}

	public void PlaySwitchOn(){
		audioSource.clip = switchOn;
		audioSource.Play ();
	}

	public void PlaymoveAudio(){
		// Called by ItemManager's close button before the item panel closes.
		audioSource.clip = moveAudio;
		audioSource.Play ();
	}

	//決定音
	public void PlayDecisionAudio(){
		// Called by the review button before it opens the review address.
		audioSource.clip = decisionAudio;
		audioSource.Play ();
	}

	//アイテムを拾うとき
	public void PlayGetItemAudio(){
		audioSource.clip = getItemAudio;
		audioSource.Play ();
	}

	//触ることの出来ないオブジェクトのクリック時
	public void PlayDoNotOpenAudio(){
		audioSource.clip = donotOpenDoorAudio;
		audioSource.Play ();
	}

	//ドアのノブを回すとき
	public void PlayKnobAudio(){
		audioSource.clip = knobAudio;
		audioSource.Play ();
	}

	//蓋の開閉音
	public void PlayCoverOpenAudio(){
		audioSource.clip = coverOpenAudio;
		audioSource.Play ();
	}

	//カップをコトって置くとき
	public void PlayPutCupAudio(){
		audioSource.clip = putCupAudio;
		audioSource.Play ();
	}

	//スイッチを押すとき
	public void PlayPushButtonAudio(){
		audioSource.clip = pushButtonAudio;
		audioSource.Play ();
	}

	//ドアを開ける音
	public void PlayOpenDoorAudio(){
		audioSource.clip = openDoorAudio;
		audioSource.Play ();
	}
}
