using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace ALLATRO.Sdk.Services.Ads
{
    /// <summary>
    /// Gets the promo images of the games, keyed by bundle id. Art is not rebuilt here, so an image
    /// is a blank sprite of the kind's size, named after its url and kept for the next request of
    /// that url. Listeners hear of each image through onImageLoaded, or onImageFailedToLoad when the
    /// game has no url for it.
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

            string key = type + "|" + url;
            Sprite sprite;
            if (!dictSprite.TryGetValue(key, out sprite))
            {
                sprite = CreateBlankSprite(url, type);
                dictSprite.Add(key, sprite);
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

        private Sprite CreateBlankSprite(string url, AdEnums.ImageType type)
        {
            int width;
            int height;
            switch (type)
            {
                case AdEnums.ImageType.POPUP:
                    width = 720;
                    height = 1280;
                    break;
                case AdEnums.ImageType.MORE_GAME_BACKGROUND:
                    width = 600;
                    height = 200;
                    break;
                default:
                    width = 128;
                    height = 128;
                    break;
            }
            Texture2D texture = new Texture2D(width, height);
            texture.name = url;
            return Sprite.Create(texture, new Rect(0, 0, width, height), new Vector2(0.5f, 0.5f));
        }
    }
}
