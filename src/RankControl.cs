/*
 * Shows a ranking list in one of three categories. show plays the opening animation and records
 * the category through showTop. getTop runs as a coroutine: it clears the rows, downloads the
 * ranking for the recorded category and rebuilds the rows from the JSON reply. Rows are reused by
 * index, stacked downward and numbered from 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ALLATRO.Sdk.Services.PlayerData;
using Newtonsoft.Json;
public class RankControl : MonoBehaviour
{
    public List<RankModel> listRanks { get; set; }
    public RectTransform prefabItem;
    public RectTransform container;


    public Animator ani;



    /// <summary>
    /// Running y offset, growing more negative with each row.
    /// </summary>
    float posYcurr;
    /// <summary>
    /// Category set by showTop: 0, 1, or any other value for the third. getTop reads it, so showTop
    /// must run before getTop starts.
    /// </summary>
    int typeRank;
    float hItem = 83f;
    float hWindow = -1f;

    private void Awake()
    {
        Instance = this;
    }

    public static RankControl Instance { get; set; }

    void Start()
    {
    }
    public void show(int typer)
    {
        ani.Play("show");
        showTop(typer);
    }
    public void hide()
    {
        ani.Play("hide");
    }
    public void showTop(int typer)
    {
        typeRank = typer;
    }
    public void initWithData(List<RankModel> list)
    {
        listRanks = list;
        posYcurr = 0f;
        for (int i = 0; i < list.Count; i++)
        {
            // Each entry is stamped with the current category so its row knows which value to
            // show.
            list[i].typeRank = typeRank;
            addItem(list[i], i+1);
        }
        // Destroy is deferred, so the indices stay valid; with an empty list, every existing row
        // is removed.
        for (int i = list.Count; i < container.childCount; i++)
        {
            Destroy(container.GetChild(i).gameObject);
        }
    }

    void addItem(RankModel rank, int idx)
    {
        RectTransform item;
        // idx is 1-based here, so row 1 uses child 0.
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
        rank.typeRank = typeRank;
        rank.uiItem = item;
        item.GetComponent<RankItemControl>().data = rank;
        if (hWindow == -1)
        {
            Canvas.ForceUpdateCanvases();
            RectTransform rParent = container.parent.GetComponent<RectTransform>();
            Vector3[] v = new Vector3[4];
            rParent.GetWorldCorners(v);
            hWindow = Mathf.Abs(v[2].y - v[0].y);
            Debug.Log(hWindow.ToString());
        }

        // Rows go downward at y 0, -83, -166; after 3 rows the container is 249 high.
        item.sizeDelta = new Vector2(0, hItem);
        item.anchoredPosition = new Vector2(0, posYcurr);
        posYcurr -=  hItem;

        container.sizeDelta = new Vector2(0,-posYcurr);

        item.GetComponent<RankItemControl>().initData(idx);
    }
    void updateItem(RankModel rank, int idx)
    {
        // Uses the row bound in addItem, so each entry keeps its row and is only renumbered.
        RectTransform item = rank.uiItem;
        item.GetComponent<RankItemControl>().initData(idx);
    }

    public void updateList()
    {
        if (listRanks == null)
            return;
        for (int i = 0; i < listRanks.Count; i++)
        {
           updateItem(listRanks[i], i + 1);
        }
        for (int i = listRanks.Count; i < container.childCount; i++)
        {
            Destroy(container.GetChild(i).gameObject);
        }
    }

    public IEnumerator getTop(int idx) {
        // The empty list removes all current rows before the request, so old rankings are not
        // shown while waiting or after a failure.
        initWithData(new List<RankModel>());

        PlayerModel p = PlayerDataManager.Instance.mPlayer;

        string uid = p.userid;
        if (p.islogin == 0)
        {
            uid = string.Empty;
        }
        string url;
        if(typeRank == 0)
        {
            url = "http://game-server.example:7982/galaxy/rankevent";
        }
        else if(typeRank == 1)
        {
            url = "http://game-server.example:7982/galaxy/ranklevel";
        }
        else
        {
            url = "http://game-server.example:7982/galaxy/rankrich";
        }
        using (WWW www = new WWW(url))
        {
            yield return www;

            // check for errors
            if (www.error == null)
            {
                string json = www.text;
                ListRankModel listRankModel = JsonConvert.DeserializeObject<ListRankModel>(json);
                if (listRankModel != null)
                {
                    initWithData(listRankModel.arr);
                }
            }
            else
            {
                // On a transport error the rows stay empty and only the dialog appears.
                DialogSocial.instance.ShowDialog("Fail, Please check your connection!");
            }
        }
    }
}
