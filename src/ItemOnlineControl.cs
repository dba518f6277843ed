/*
 * Fills one row of an online player list from its PlayerModel: a badge for positions 0 to 2, name,
 * score, avatar and a dead marker. data must be set before initData runs. A logged-in user with no
 * cached avatar gets a coroutine that downloads the Facebook profile picture, turns it into a
 * Sprite and stores it back on the model so later views reuse it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ItemOnlineControl : MonoBehaviour
{
    public Image avatar;
    public Text name;
    public Text score;
    public Image imgidx;
    public Image imgdie;
    public Sprite[] spidx;

    public PlayerModel data { get; set; }

    public void initData(int idx)
    {
        // Positions 0 to 2 use the first three entries of spidx as badges. Entry 3 of the same
        // array is reused below as the avatar for every non-logged-in player, so spidx needs at
        // least four sprites.
        if (idx < 3)
        {
            imgidx.gameObject.SetActive(true);
            imgidx.sprite = spidx[idx];
        }
        else
        {
            imgidx.gameObject.SetActive(false);
        }
        name.text = data.disname;
        score.text = data.score.ToString();
        if (data.typeuser == 1)
        {
            if (data.spavata == null)
            {
                string graphUrl = "https://graph.facebook.com/";
                string params_avatar = "/picture?type=small";
                DownloadImage(avatar, graphUrl + data.userid + params_avatar);
            }
            else
            {
                avatar.sprite = data.spavata;
            }
        }
        else
        {
             avatar.sprite=spidx[3];
        }
        imgdie.gameObject.SetActive(data.isDie);
    }

    public void DownloadImage(Image img, string url)
    {
        StartCoroutine(coDownloadImage(img,url));
    }

    IEnumerator coDownloadImage(Image img, string imageUrl)
    {
        WWW www = new WWW(imageUrl);
        yield return www;
        // The pivot is the lower-left corner. The sprite is cached on the model, which
        // PlayerItemControl also checks before loading.
        data.spavata = Sprite.Create(www.texture, new Rect(0f, 0f, www.texture.width, www.texture.height), new Vector2(0f, 0f));
        img.sprite = data.spavata;
        www.Dispose();
    }
}
