/*
 * Shares a fixed text and icon image from a UI button. OnPushShare starts a coroutine that waits
 * for the end of frame and reads the share text from PlayerPrefs "TwitterText". It writes the
 * Icon_Android resource as a PNG to the temporary cache once, then passes both to
 * SocialConnector.Share with an empty URL.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using SocialConnector;
using System.IO;

namespace SocialConnector
{
    public class ShareSystem : MonoBehaviour
    {
        public void OnPushShare()
        {
            StartCoroutine(Share());
        }

        IEnumerator Share()
        {
            yield return new WaitForEndOfFrame();
            var text = PlayerPrefs.GetString("TwitterText");

            // Android
            var url = string.Empty;

            // Texture to byte[]
            Texture2D tex = Resources.Load("Icon_Android") as Texture2D;
            byte[] screenshot = tex.EncodeToPNG();
            string filePath = Application.temporaryCachePath + "/Icon_Android.png";

            if (!File.Exists(filePath))
            {
                Debug.Log("Success");
                File.WriteAllBytes(filePath, screenshot);
            }

            Debug.Log("filePath:" + filePath);

            SocialConnector.Share(text, url, filePath);
        }

        private string imagePath => Application.streamingAssetsPath + "/Icon_Android.png";
    }
}
