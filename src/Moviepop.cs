/*
 * Plays a rewarded video ad before revealing a hint or answer, and tracks whether the video
 * finished. Once the device is online, Update registers this GameObject with the scene's
 * AdfurikunMovieRewardUtility component. PushAdsense starts the video, and MovieRewardCallback
 * reacts to the reported status by showing the text that hintManager selects. A completed video
 * moves a small state machine from MAIN through QUIT_WAIT and QUIT to END, one step per frame.
 * getMovieEnd reports true only at END.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Moviepop : MonoBehaviour {
    private static Moviepop instance;
    public GameObject hintCanvas;
    public GameObject HintText;
    public HintManager hintManager;

    // Instanceにすることで他クラスから呼び出しやすくなる
    public static Moviepop Instance
    {
        get
        {
            // Finds the first Moviepop in the scene once and caches it. When none exists it logs
            // an error and returns null, and callers receive that null.
            if (instance == null)
            {
                instance = (Moviepop)FindObjectOfType(typeof(Moviepop));
                if (instance == null)
                {
                    Debug.LogError("Moviepop Instance Error");
                }
            }
            return instance;
        }
    }
    //////////変数///////////////
    //タイトルのシーンの状態
    enum SCENE_STATE : int {
        MAIN = 0,   //メインはここを使って、演出中とかも含める
        QUIT_WAIT,  //広告視聴完了後一瞬ボタン押せなくするときに使う
        QUIT,   //動画広告見終わったので終了（この状態だと大体1フレーム）
        END,        //終了
    };

    private int test_num;   //テスト用
    private SCENE_STATE sceneState = SCENE_STATE.MAIN;

    //始めゲームが起動したら
    private bool initialized = false;

    void Update()
    {

        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
        }
        else
        {
            // Registration runs once, on the first frame with network access. If the game starts
            // offline, it is retried every frame until a connection appears.
            if (initialized == false)
            {
                initialized = true;
                //Adfuri
                GameObject go = GameObject.Find("AdfurikunMovieRewardUtility");
                AdfurikunMovieRewardUtility afk = go.GetComponent<AdfurikunMovieRewardUtility>();
                afk.setMovieRewardSrcObject(this.gameObject);
            }
        }
        if (sceneState == SCENE_STATE.MAIN)
        {
            //広告の待機中
        }
        else if (sceneState == SCENE_STATE.QUIT_WAIT)
        {
            // QUIT_WAIT lasts one frame before QUIT, and QUIT one more frame before END. Nothing
            // shown here returns the state to MAIN, so after one completed video getMovieEnd stays
            // true.
            sceneState = SCENE_STATE.QUIT;
        }
        else if (sceneState == SCENE_STATE.QUIT)
        {
            //広告終了
            sceneState = SCENE_STATE.END;
        }
        else if (sceneState == SCENE_STATE.END)
        {
        }
    }

    public bool getMovieEnd()
    {
        if (sceneState == SCENE_STATE.END) return true;
        return false;
    }

    public void PushAdsense()
    {
        // When offline, no ad is attempted; the panel opens with a fixed Japanese notice instead
        // of the hint, whatever the system language.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            hintCanvas.SetActive(true);
            HintText.GetComponent<Text>().text = "ヒントもしくは答えを見る場合は、インターネットに接続されている必要があります。接続されている場合は、しばらくしてから再度お試しください。";
        }
        else
        {
            GameObject go = GameObject.Find("AdfurikunMovieRewardUtility");
            AdfurikunMovieRewardUtility afk = go.GetComponent<AdfurikunMovieRewardUtility>();
            // The BGM stays paused during the ad; the INCOMPLETE, COMPLETE and ETC cases resume it.
            SoundManager.Instance.bgmSource.Pause();
            afk.playMovieReward();
        }
    }

    // コールバック
    // vars[0]=ADF_MovieStatus
    // vars[1]=String(広告主様のよびわけID)
    // vars[2]=広告NW指定時の配信結果
    private void MovieRewardCallback(ArrayList vars)
    {
        // (0) ADF_MovieStatus
        int status = (int)vars[0];

        // (1) String よびわけID
        // もしよびわけIDを使用しない場合は空文字なので無視して構いません
        string yobiwakePlanId = (string)vars[1];

        // (2) 広告NW指定時の配信結果
        // "none"	広告NW指定無しによる配信成功
        // "ok"		広告NW指定による配信成功
        // "ng"		広告NW指定による配信失敗
        string deliveryResult = (string)vars[2];
        // Only COMPLETE advances the state machine. INCOMPLETE also shows an interstitial and
        // reveals the text, and ETC reveals it without an interstitial, so the text appears
        // whether or not the video was watched to the end.
        switch ((AdfurikunMovieRewardUtility.ADF_MovieStatus)status)
        {
            case AdfurikunMovieRewardUtility.ADF_MovieStatus.PREPARE_SUCCESS:
                break;
            case AdfurikunMovieRewardUtility.ADF_MovieStatus.PREPARE_FAILURE:
                break;
            case AdfurikunMovieRewardUtility.ADF_MovieStatus.START:
                break;
            case AdfurikunMovieRewardUtility.ADF_MovieStatus.INCOMPLETE:
                AdMobManager.Instance.showInterstitial();
                hintCanvas.SetActive(true);
                HintText.GetComponent<Text>().text = hintManager.getTextHintOrAns();
                SoundManager.Instance.bgmSource.UnPause();
                break;
            //動画広告成功したあとに
            case AdfurikunMovieRewardUtility.ADF_MovieStatus.COMPLETE:
                sceneState = SCENE_STATE.QUIT_WAIT;
                AdMobManager.Instance.showInterstitial();
                hintCanvas.SetActive(true);
                HintText.GetComponent<Text>().text = hintManager.getTextHintOrAns();
                SoundManager.Instance.bgmSource.UnPause();
                break;
            case AdfurikunMovieRewardUtility.ADF_MovieStatus.ETC:
                hintCanvas.SetActive(true);
                HintText.GetComponent<Text>().text = hintManager.getTextHintOrAns();
                SoundManager.Instance.bgmSource.UnPause();
                break;
            default:
                break;
        }
    }
}
