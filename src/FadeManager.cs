using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

/// <summary>
/// Fades the screen out, loads the next scene and fades back in. It is kept across the load so the
/// fade-in can finish in the new scene.
/// </summary>
public class FadeManager : MonoBehaviour
{
	private static FadeManager instance;
	public static FadeManager Instance{
		get{
			if(instance == null){
				instance = (FadeManager)FindObjectOfType(typeof(FadeManager));

				if(instance == null){
					Debug.LogError("FadeManager Instance Error");
				}
			}

			return instance;
		}
	}

	private CanvasGroup fadeGroup;	//フェード用
	private bool isFading = false;

	void Start(){
		DontDestroyOnLoad(this.gameObject);
		fadeGroup = GetComponent<CanvasGroup>();
		fadeGroup.alpha = 0f;
	}

	//シーン遷移
	public void LoadScene(string scene, float interval){
		// A second call during a fade is ignored, so a double tap loads the scene once.
		if(isFading) return;
		StartCoroutine(TransScene(scene, interval));
	}

	IEnumerator TransScene(string scene, float interval){
		isFading = true;
		float time = 0;
		while(time <= interval){
			fadeGroup.alpha = time / interval;
			time += Time.deltaTime;
			yield return null;
		}
		fadeGroup.alpha = 1f;
		SceneManager.LoadScene(scene);

		time = 0;
		while(time <= interval){
			fadeGroup.alpha = 1f - time / interval;
			time += Time.deltaTime;
			yield return null;
		}
		fadeGroup.alpha = 0f;
		isFading = false;
	}
}
