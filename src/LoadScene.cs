/*
 * On Start, loads Scenes/GameScene asynchronously and copies the operation's progress into the
 * slider each frame, so the bar fills until loading reports done.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class LoadScene : MonoBehaviour
{

    private AsyncOperation async;//非同期動作用の変数
    public Slider slider;

    void Start()
    {
        StartCoroutine("LoadData");
    }

    // Update is called once per frame
    void Update()
    {

    }

    IEnumerator LoadData()
    {
        async = SceneManager.LoadSceneAsync("Scenes/GameScene");

        while (!async.isDone)
        {
            slider.value = async.progress;
            yield return null;
        }
    }
}
