/*
 * Shows one seat card for a PlayerModel. A missing model, or one with an empty userid, is drawn as
 * a waiting slot with the progress bar and the first background, and the method returns early.
 * Otherwise it shows the info panel and the second background, and loads a logged-in user's avatar
 * through FacebookManager, caching it on the model. It then fills in the name, level, gold, plane
 * image, plane name, plane level and rank.
 */
using UnityEngine;
using UnityEngine.UI;
using Facebook.Unity;
using com.miralio.sdkminigame;

public class PlayerItemControl : MonoBehaviour
{
    public Image avatar;
    public Text name;
    public Text level;
    public Text gold;
    public Image plane;
    public Text planeLevel;
    public Text planename;
    public Text planeRank;
    public Image prg;
    public Text prgtxt;
    public Sprite[] spPlane;
    public Sprite[] spbgitem;            
    public PlayerModel data { get; set; }

    public void initData()
    {
        if (data == null || (data!=null &&data.userid.Length==0))
        {
            prg.gameObject.SetActive(true);
            prgtxt.gameObject.SetActive(true);
            name.transform.parent.gameObject.SetActive(false);
            GetComponent<Image>().sprite = spbgitem[0];
            return;
        }
        else
        {
            prg.gameObject.SetActive(false);
            prgtxt.gameObject.SetActive(false);
            name.transform.parent.gameObject.SetActive(true);
            GetComponent<Image>().sprite = spbgitem[1];
            if (data.typeuser == 1)
            {
                if (data.spavata == null)
                {
                    FacebookManager.instance.LoadAvatar(data.userid, (IGraphResult pictrue) =>
                    {
                        if (pictrue.Texture != null)
                        {
                            data.spavata = Sprite.Create(pictrue.Texture, new Rect(0, 0, pictrue.Texture.width, pictrue.Texture.height), Vector2.zero);
                            if (avatar != null)
                            {
                                avatar.sprite = data.spavata;
                            }
                        }
                    });
                }
                else
                {
                    avatar.sprite = data.spavata;
                }
            }
        }
        
        string[] ranks = { "D","C","B","A","S"};
        name.text = data.disname;
        level.text = data.level.ToString();
        gold.text = data.gold.ToString();
        // planeidx indexes both spPlane and the upgrade name table, so both must list planes in
        // the same order. Rank wraps modulo 5, so 0 to 4 show D through S and 5 shows D again.
        plane.sprite = spPlane[data.planeidx];
        planename.text = LoadJsonUpgrade.instance.namePlane[data.planeidx];
        planeLevel.text = "LV"+data.planeLevel.ToString();
        planeRank.text = "Rank " + ranks[data.planeRank%5];
    }
}
