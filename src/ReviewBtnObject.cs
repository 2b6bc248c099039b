/*
 * Plays the decision sound, then opens the review address stored in PlayerPrefs on Android or
 * iPhone; on other platforms it only plays the sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReviewBtnObject:MonoBehaviour
{
	public void goReviewBtn(){
		SoundManager.Instance.PlayDecisionAudio();
		if (Application.platform == RuntimePlatform.Android) {
			Application.OpenURL(PlayerPrefs.GetString("Android_Review"));
		} else if (Application.platform == RuntimePlatform.IPhonePlayer) {
			Application.OpenURL(PlayerPrefs.GetString("iOS_Review"));
		}
	}
}
