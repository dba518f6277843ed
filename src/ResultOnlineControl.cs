/*
 * Result panel listing the match's players from top to bottom. Start builds the rows from
 * OnlineManager's player list. Rows are reused by index, stacked downward at 83 units each, and
 * given a 0-based rank for ResultItemControl. onclick restores normal time and sound, then loads
 * either the menu or the online scene.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ResultOnlineControl : MonoBehaviour
{
    public List<PlayerModel> listplayer { get; set; }
    public RectTransform prefabItem;
    public RectTransform container;
    float posYcurr;
    float hItem = 83f;
    float hWindow = -1f;
    public static ResultOnlineControl Instance { get; set; }
    

    void Awake()
    {
        Instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        // Start runs the first time this object is active and enabled, so the rows reflect the
        // list order at that moment.
        initWithData(OnlineManager.getInstance().listplayers);
    }

    public void initWithData(List<PlayerModel> list)
    {
        listplayer = list;
        posYcurr = 0f;
        for (int i = 0; i < list.Count; i++)
        {
            // addItem takes a 1-based index and passes idx-1 to initData, so the first row
            // receives 0.
            addItem(list[i], i+1);
        }
        for (int i = list.Count; i < container.childCount; i++)
        {
            // Destroy is deferred, so childCount and indices stay fixed during this loop.
            Destroy(container.GetChild(i).gameObject);
        }
    }

    void addItem(PlayerModel player, int idx)
    {
        RectTransform item;
        if (idx - 1< container.childCount)
        {
            item = container.GetChild(idx-1).GetComponent<RectTransform>();
        }
        else
        {
            item = Instantiate(prefabItem, new Vector3(0, 0, 0), Quaternion.identity);
            item.parent = container.transform;
            item.transform.localScale = new Vector3(1, 1, 1);
        }
        player.uiItem = item;
        item.GetComponent<ResultItemControl>().data = player;
        if (hWindow == -1)
        {
            Canvas.ForceUpdateCanvases();
            RectTransform rParent = container.parent.GetComponent<RectTransform>();
            Vector3[] v = new Vector3[4];
            rParent.GetWorldCorners(v);
            hWindow = Mathf.Abs(v[2].y - v[0].y);
            Debug.Log(hWindow.ToString());
        }

        item.sizeDelta = new Vector2(0, hItem);
        // Rows go downward at y 0, -83, -166, and the container height grows by 83 per row.
        item.anchoredPosition = new Vector2(0, posYcurr);
        posYcurr -=  hItem;

        container.sizeDelta = new Vector2(0,-posYcurr);

        item.GetComponent<ResultItemControl>().initData(idx - 1);
    }
    void updateItem(PlayerModel player, int idx)
    {
        // Each player keeps the row bound in addItem; updateList passes a 0-based idx directly,
        // matching addItem's idx-1.
        RectTransform item = player.uiItem;
        item.GetComponent<ResultItemControl>().initData(idx);
    }

    public void updateList()
    {
        if (listplayer == null)
            return;
        for (int i = 0; i < listplayer.Count; i++)
        {
           updateItem(listplayer[i], i);
        }
        for (int i = listplayer.Count; i < container.childCount; i++)
        {
            Destroy(container.GetChild(i).gameObject);
        }
    }

    public void onclick(int type){
        Time.timeScale = 1.0f;
        // Audio is unpaused only when the "sound" setting is 1, which is also its default when
        // unset.
        if(AudioListener.pause && PlayerPrefs.GetInt("sound", 1) == 1){
            AudioListener.pause = false;
        }
        SoundController.instance.StopAllSound();
        SoundController.instance.PlaySound( 8 );
        // Type 0 goes to the menu; any other value loads the online scene again.
        if(type == 0)
        {
            SceneManager.LoadScene("Menu");
        }
        else
        {
            SceneManager.LoadScene("Online");
        }
    }



}
