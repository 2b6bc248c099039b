/*
 * Drives the in-game menu buttons: hint and answer requests, the volume panel, scene navigation,
 * store review, sharing and an external link. Most handlers play the decision sound first. A
 * native ad managed by GameManager is tracked through its NowAdfuri3 flag. Handlers that open an
 * overlay or leave the scene close the ad and clear the flag, while closing the volume panel or
 * declining the hint shows the ad again and sets the flag; checking the flag first keeps either
 * call from repeating. Hint and answer requests set the kind in HintManager, then either show the
 * text directly or go through Moviepop's rewarded ad.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

namespace SocialConnector
{
    public class MenuObject : MonoBehaviour
    {
        public GameObject GameObj;
        GameManager gameManager;

        public GameObject menuCanvas;
        public GameObject hintCanvas;
        public GameObject HintText;
        public HintManager hintManager;
        public GameObject HintConfirm;
        public GameObject HintBtnObj;
        public GameObject AnswerBtnObj;
        public GameObject TextObj00;
        public GameObject TextObj01;
        public GameObject normalTextObj00;
        public GameObject normalTextObj01;

        public GameObject volumeCanvas;

        void Start()
        {
            // Bonus games swap the hint and answer buttons for the bonus texts. The two branches
            // set the same six objects to opposite states, so any new object must be added to both
            // branches.
            if (PlayerPrefs.GetInt("BonusGame") == 1)
            {
                //BonusMemo Objct
                AnswerBtnObj.SetActive(false);
                HintBtnObj.SetActive(false);
                TextObj00.SetActive(true);
                TextObj01.SetActive(true);
                normalTextObj00.SetActive(false);
                normalTextObj01.SetActive(false);
            }
            else
            {
                //no bonus
                AnswerBtnObj.SetActive(true);
                HintBtnObj.SetActive(true);
                TextObj00.SetActive(false);
                TextObj01.SetActive(false);
                normalTextObj00.SetActive(true);
                normalTextObj01.SetActive(true);
            }
            // gameManager is assigned only here, so every handler below relies on Start having run
            // first.
            gameManager = GameObj.GetComponent<GameManager>();

            GameObject[] objList = Resources.LoadAll("Images", typeof(GameObject)) as GameObject[];
        }

        public void closeVolCanvas()
        {
            SoundManager.Instance.PlayDecisionAudio();
            volumeCanvas.SetActive(false);

            // Reopens the native ad only when it is not already showing. This pairs with
            // openVolCanvas, which closes the ad.
            if (gameManager.getNowAdfuri3() == false)
            {
                gameManager.setNowAdfuri3(true);
                gameManager.showHintNative();
            }
        }

        public void openVolCanvas()
        {
            if (gameManager.getNowAdfuri3() == true)
            {
                gameManager.setNowAdfuri3(false);
                gameManager.closeAdfuriMovie();
            }

            SoundManager.Instance.PlayDecisionAudio();
            volumeCanvas.SetActive(true);
        }

        public void closeBtn()
        {
            SoundManager.Instance.PlayDecisionAudio();
            menuCanvas.SetActive(false);

            if (gameManager.getNowAdfuri3() == true)
            {
                gameManager.setNowAdfuri3(false);
                gameManager.closeAdfuriMovie();
            }
        }

        public void hintBtn()
        {
            SoundManager.Instance.PlayDecisionAudio();

            if (gameManager.getNowAdfuri3() == true)
            {
                gameManager.setNowAdfuri3(false);
                gameManager.closeAdfuriMovie();
            }

            HintConfirm.SetActive(true);
        }

        public void hintCloseBtn()
        {
            PlayerPrefs.SetInt("isHint", 0);//ボーナスゲームが勝利した時に開くダイヤルミニゲームのサムネを表示するかの判定
            SoundManager.Instance.PlayDecisionAudio();
            hintCanvas.SetActive(false);
            // Restores the banner that HintYesBtn or AnswerBtn hid before the ad.
            AdMobManager.Instance.RequestBanner();
        }


        public void goTitleBtn()
        {
            // close
            if (gameManager.getNowAdfuri3() == true)
            {
                gameManager.setNowAdfuri3(false);
                gameManager.closeAdfuriMovie();
            }

            SoundManager.Instance.PlayDecisionAudio();
            // Releases unreferenced assets before FadeManager switches to TitleScene.
            Resources.UnloadUnusedAssets();
            FadeManager.Instance.LoadScene("TitleScene", 1.0f);
        }

        public void goSelectBtn()
        {
            // close
            if (gameManager.getNowAdfuri3() == true)
            {
                gameManager.setNowAdfuri3(false);
                gameManager.closeAdfuriMovie();
            }

            SoundManager.Instance.PlayDecisionAudio();
            Resources.UnloadUnusedAssets();
            FadeManager.Instance.LoadScene("SelectScene", 1.0f);
        }

        public void goReviewBtn()
        {
            SoundManager.Instance.PlayDecisionAudio();
            if (Application.platform == RuntimePlatform.Android)
            {
                // Review URLs come from PlayerPrefs, so they must be stored under these keys
                // beforehand. On any platform other than Android or iPhone the button only plays
                // the sound.
                Application.OpenURL(PlayerPrefs.GetString("Android_Review"));
            }
            else if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                Application.OpenURL(PlayerPrefs.GetString("iOS_Review"));
            }
        }

        public void shareBtn()
        {
            SoundManager.Instance.PlayDecisionAudio();
            StartCoroutine(Share());
        }

        IEnumerator Share()
        {
            // Waiting for the end of frame delays the share until rendering for the current frame
            // has finished.
            yield return new WaitForEndOfFrame();
            var text = PlayerPrefs.GetString("TwitterText");

            // Android
            var url = string.Empty;

            // Texture to byte[]
            Texture2D tex = Resources.Load("Icon_Android") as Texture2D;
            byte[] screenshot = tex.EncodeToPNG();
            string filePath = Application.temporaryCachePath + "/Icon_Android.png";

            // The icon is written once per cache directory and an existing file is reused as is.
            // Replacing the Icon_Android resource therefore does not update a file that is already
            // cached.
            if (!File.Exists(filePath))
            {
                Debug.Log("Success");
                File.WriteAllBytes(filePath, screenshot);
            }

            Debug.Log("filePath:" + filePath);

            // The URL is passed empty, so only the PlayerPrefs text and the image path are shared.
            SocialConnector.Share(text, url, filePath);
        }

        private string imagePath => Application.streamingAssetsPath + "/Icon_Android.png";

        public void HintYesBtn()
        {
            hintManager.setHintNum(1);
            PlayerPrefs.SetInt("isHint", 1);///ボーナスゲームが勝利した時に開くダイヤルミニゲームのサムネを表示するかの判定
            HintConfirm.SetActive(false);
            // In the Windows editor the ad is skipped and the hint is shown at once.
            if (Application.platform == RuntimePlatform.WindowsEditor)
            {
                hintCanvas.SetActive(true);
                HintText.GetComponent<Text>().text = hintManager.getHintText();
            }
            else
            {
                // In bonus games hints never play an ad; the bonus text from getHintText is shown
                // directly.
                if (PlayerPrefs.GetInt("BonusGame") != 1)
                {
                    AdMobManager.Instance.hideBaneer();
                    Moviepop.Instance.PushAdsense();
                }
                else
                {
                    // ボーナスゲームのときはボーナスゲーム用ヒントをリザルトに書いておく
                    hintCanvas.SetActive(true);
                    HintText.GetComponent<Text>().text = hintManager.getHintText();
                }
            }
        }

        public void HintNoBtn()
        {
            HintConfirm.SetActive(false);

            if (gameManager.getNowAdfuri3() == false)
            {
                gameManager.setNowAdfuri3(true);
                gameManager.showHintNative();
            }
        }

        public void AnswerBtn()
        {
            hintManager.setHintNum(2);
            if (PlayerPrefs.GetInt("BonusGame") != 1)
            {
                // Unlike HintYesBtn, the answer path sets isHint only outside bonus games.
                PlayerPrefs.SetInt("isHint", 1);///ボーナスゲームが勝利した時に開くダイヤルミニゲームのサムネを表示するかの判定
            }

            HintConfirm.SetActive(false);
            if (Application.platform == RuntimePlatform.WindowsEditor)
            {
                hintCanvas.SetActive(true);
                HintText.GetComponent<Text>().text = hintManager.getAnswerText();
            }
            else
            {
                // Outside the editor, the answer always goes through the rewarded ad, bonus game
                // or not. Moviepop then reads intHintNum 2 and shows the answer.
                AdMobManager.Instance.hideBaneer();
                Moviepop.Instance.PushAdsense();
            }
        }

        /// <summary>
        /// Opens a fixed external link through Application.OpenURL.
        /// </summary>
        public void LINEBtn()
        {
            SoundManager.Instance.PlayDecisionAudio();
            Application.OpenURL("https://line.me/R/ti/p/%40talbemex");
        }
    }
}
