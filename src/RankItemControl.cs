/*
 * Fills one ranking row from data, which must be set before initData receives the row's 1-based
 * position. Positions 1 to 3 show a sprite badge, and later positions show a text number. typeRank
 * 0 shows wins, 1 shows level, and any other value shows money. The gold icon and crystal count
 * appear only for exactly 2.
 */
using UnityEngine;
using UnityEngine.UI;
using com.miralio.sdkminigame;
public class RankItemControl : MonoBehaviour
{
    public Image avatar;
    public Text name;
    public Text value;

    public Image imgidx;
    public Image bgidxtext;
    public Text txtidx;

    public Image imggold;
    public Image bgCoin;
    public Image bgCrystal;
    public Text txtCrytal;
    public Sprite[] spidx;

    public RankModel data { get; set; }

    public void initData(int idx)
    {
        if(idx < 4)
        {
            imgidx.gameObject.SetActive(true);
            bgidxtext.gameObject.SetActive(false);
            // Positions 1, 2 and 3 map to spidx 0, 1 and 2, so spidx needs at least three sprites.
            imgidx.sprite = spidx[idx-1];
        }
        else
        {
            bgidxtext.gameObject.SetActive(true);
            imgidx.gameObject.SetActive(false);
            txtidx.text = idx.ToString();
        }

        name.text = data.displayname;
        if(data.typeRank != 2)
        {
            imggold.gameObject.SetActive(false);
            // Without the gold icon the value text starts at 8.65; with it, it shifts to 26.9 to
            // leave room for the icon.
            value.rectTransform.offsetMin = new Vector2(8.65f, value.rectTransform.offsetMin.y);
        }
        else
        {
            imggold.gameObject.SetActive(true);
            value.rectTransform.offsetMin = new Vector2(26.9f, value.rectTransform.offsetMin.y);
        }

        if (data.typeRank == 0)
        {
            value.text = "Win: " + data.win.ToString();
        }
        else if(data.typeRank == 1)
        {
            value.text = "Level: " + data.lelvel.ToString();
        }
        else
        {
            value.text = data.money.ToString();
        }

        if(data.typeUser == 0)
        {
            // Avatars load only for typeUser 0, keyed by username; a picture that arrives after the
            // row has been rebound to another player is dropped.
            RankModel player = data;
            FacebookManager.instance.LoadAvatar(data.username, delegate (Facebook.Unity.IGraphResult pictrue) {
                if (pictrue.Texture != null && data == player)
                {
                    avatar.sprite  =  Sprite.Create(pictrue.Texture, new Rect(0, 0, pictrue.Texture.width, pictrue.Texture.height), new Vector2());
                }
            });
        }

        // With typeRank 2, both badges sit at the origin; otherwise the crystal badge is hidden
        // and the coin badge is raised by 13.
        if (data.typeRank == 2)
        {
            bgCrystal.gameObject.SetActive(true);
            bgCrystal.rectTransform.anchoredPosition = new Vector2(0,0);
            bgCoin.rectTransform.anchoredPosition = new Vector2(0,0);
            txtCrytal.text = data.crystal.ToString();
        }
        else
        {
            bgCrystal.gameObject.SetActive(false);
            bgCoin.rectTransform.anchoredPosition = new Vector2(0, 13);
        }
    }
}
