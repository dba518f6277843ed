using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace ALLATRO.Sdk.Services.Ads
{
    /// <summary>
    /// Gets the promo images of the games, keyed by bundle id: each url is loaded once with WWW and
    /// its sprite kept for the next request of that url. Listeners hear of each image through
    /// onImageLoaded, or onImageFailedToLoad when the game has no url for it or it can't be loaded.
    /// </summary>
    public class ImageLoader : MonoBehaviour
    {
        public Action<string, Sprite> onImageLoaded;
        public Action<string> onImageFailedToLoad;

        private Dictionary<string, Sprite> dictSprite = new Dictionary<string, Sprite>();

        public void GetImage(string bundleId, string url, AdEnums.ImageType type, Image target = null)
        {
            if (string.IsNullOrEmpty(url))
            {
                Debug.Log("ImageLoader: no " + type + " url for " + bundleId);
                if (onImageFailedToLoad != null)
                {
                    onImageFailedToLoad(bundleId);
                }
                return;
            }

            StartCoroutine(Load(bundleId, url, type, target));
        }

        IEnumerator Load(string bundleId, string url, AdEnums.ImageType type, Image target)
        {
            string key = type + "|" + url;
            Sprite sprite;
            if (!dictSprite.TryGetValue(key, out sprite))
            {
                WWW www = new WWW(url);
                yield return www;
                if (!string.IsNullOrEmpty(www.error))
                {
                    Debug.Log("ImageLoader: " + url + ": " + www.error);
                    if (onImageFailedToLoad != null)
                    {
                        onImageFailedToLoad(bundleId);
                    }
                    yield break;
                }
                Texture2D texture = www.texture;
                sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
                dictSprite[key] = sprite;
            }

            if (target != null)
            {
                target.sprite = sprite;
            }
            if (onImageLoaded != null)
            {
                onImageLoaded(bundleId, sprite);
            }
        }
    }
}
