/*
 * Fills one result row from a PlayerModel: a rank badge, name, score and gold change, coloured by
 * whether the gold change is negative. For typeuser 1 it loads the avatar once and caches it on
 * the player.
 */
using UnityEngine;
using UnityEngine.UI;
using com.miralio.sdkminigame;
public class ResultItemControl : MonoBehaviour
{
    public Image avatar;
    public Text name;
    public Text scores;
    public Text gold;
    public Image imgidx;
    public Image bgidxtext;
    public Text txtidx;
    public Sprite[] spidx;

    public PlayerModel data { get; set; }

    public void initData(int idx)
    {
        // idx is 0-based here: 0 to 2 use spidx 0 to 2, and later rows print idx+1, so the fourth
        // row shows "4".
        if(idx < 3)
        {
            imgidx.gameObject.SetActive(true);
            bgidxtext.gameObject.SetActive(false);
            imgidx.sprite = spidx[idx];
        }
        else
        {
            bgidxtext.gameObject.SetActive(true);
            imgidx.gameObject.SetActive(false);
            txtidx.text = (idx+1).ToString();
        }

        name.text = data.disname;
        scores.text = "SCORES: " + data.score.ToString();
        gold.text =  data.goldRe.ToString();
        // Zero takes the non-negative colour.
        if(data.goldRe >= 0)
        {
            gold.color = new Color(0.6196079f, 0.4862745f, 1f);
        }
        else
        {
            gold.color = new Color(0.7843137f, 0.1960784f, 0.2156863f); //red;
        }

        if(data.typeuser == 1)
        {
            // The loaded sprite is stored on the player, so later refreshes of that player reuse
            // it instead of loading it again.
            if(data.spavata == null)
            {
                FacebookManager.instance.LoadAvatar(data.userid, delegate (Facebook.Unity.IGraphResult pictrue) {
                    if (pictrue.Texture != null)
                    {
                        data.spavata = Sprite.Create(pictrue.Texture, new Rect(0, 0, pictrue.Texture.width, pictrue.Texture.height), new Vector2());
                        avatar.sprite = data.spavata;
                    }
                });
            }
            else
            {
                avatar.sprite = data.spavata;
            }
        }

    }
}
