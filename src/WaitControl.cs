/*
 * Runs the matchmaking wait screen. findPlayer sets up a match through OnlineManager, copies the
 * local player into slot 0 and lays out the player list. A coroutine then repeatedly waits a
 * random 2.5 to 7.5 seconds and fills the next slot until the requested count is reached. List
 * rows reuse existing container children, stack downward by a fixed height, and surplus children
 * are destroyed. When the match is full, the coroutine charges the bet, copies plane stats and the
 * level into Constants, loads that level's quests and opens the Loading scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ALLATRO.Sdk.Services.Ads;
using System.Linq;
public class WaitControl : MonoBehaviour {
	
	public Animator ani;
	public List<PlayerModel> listPlayers{ get; set;}
	public static WaitControl Instance{ get; set;}
	public Text txtCount;
	public RectTransform prefabItem;
	public RectTransform container;
	/// <summary>
	/// Every row is this tall, and the layout cursor moves down by this amount after each row.
	/// </summary>
	float hItem = 83;
	/// <summary>
	/// -1 marks the window height as not yet measured; addItem measures it on first use.
	/// </summary>
	float hWindow = -1;
	float posYcurr;

	public Text[] txtlaw;

	// Use this for initialization
	void Awake () {
		Instance = this;
	}
	void Start () {
	}
	public void initWithData(List<PlayerModel> list)
	{
		listPlayers = list;
		posYcurr = 0;
		// With three or fewer players the first row starts at -203 + count*83/2, so two players
		// start at -120; longer lists start at 0.
		if (list.Count <= 3) {
			posYcurr = -203 + (float)(list.Count) * hItem / 2f;
		}
		for (int i = 0; i < listPlayers.Count; i++) {

			addItem (listPlayers [i], i);
		}
		// Destroy is deferred to the end of the frame, so childCount stays fixed while leftover
		// rows from a longer list are removed.
		for (int i = listPlayers.Count; i < container.childCount; i++) {
			Destroy (container.GetChild (i).gameObject);
		}
	}
	void addItem(PlayerModel player, int idx)
	{
		RectTransform itemObj;
		// Reuses the existing child at this index, or instantiates a new row under the container
		// at unit scale.
		if (idx < container.childCount) {
			itemObj = container.GetChild (idx).GetComponent<RectTransform> ();
		} else {
			itemObj = Instantiate (prefabItem, new Vector3(), Quaternion.identity);
			itemObj.parent = container.transform;
			itemObj.transform.localScale = new Vector3 (1, 1, 1);
		}
		player.uiItem = itemObj;
		itemObj.GetComponent<PlayerItemControl> ().data = player;
		// On the first call, the canvas layout is forced so the grandparent window's world corners
		// are current; height is top-right y minus bottom-left y.
		if (hWindow == -1) {
			Canvas.ForceUpdateCanvases ();
			RectTransform pnWindow = container.parent.parent.GetComponent <RectTransform> ();
			Vector3[] corners = new Vector3[4];
			pnWindow.GetWorldCorners (corners); 
			hWindow = Mathf.Abs(corners [2].y-corners [0].y);
			if (listPlayers.Count <= 3) {
				posYcurr = -203 + (float)(listPlayers.Count) * hItem / 2f;
			}
			Debug.Log ("hWindow = " + hWindow.ToString ());
		}
		itemObj.sizeDelta = new Vector2 (0, hItem);
		itemObj.anchoredPosition = new Vector2 (0, posYcurr);
		posYcurr -= hItem;
		//set size container
		if (-posYcurr > 406) {
			container.sizeDelta = new Vector2 (0, -posYcurr);
		} else {
			container.sizeDelta = new Vector2 (0, 406);
		}
		itemObj.GetComponent<PlayerItemControl> ().initData ();
	}
	void updateItem(PlayerModel player, int idx)
	{
		// A player with no row yet gets one built through addItem at its index.
		RectTransform itemObj = player.uiItem;
		if (itemObj == null) {
			addItem (player, idx);
			return;
		}
		itemObj.GetComponent<PlayerItemControl> ().initData ();
	}
	public void updateList()
	{
		if (listPlayers == null) {
			return;
		}
		for (int i = 0; i < listPlayers.Count; i++) {
			updateItem (listPlayers [i], i);
		}
		for (int i = listPlayers.Count; i < container.childCount; i++) {
			Destroy (container.GetChild (i).gameObject);
		}
	}
	int countFillPlayer;
	int totalPlayer;
	/// <summary>
	/// num is the total player count; slot 0 holds the local player, so the fill count starts at 1.
	/// </summary>
	public void findPlayer(int num, int bet)
	{
		totalPlayer = num;
		OnlineManager.getInstance ().initNewMatch (totalPlayer,bet);
		countFillPlayer = 1;

		PlayerModel player = ALLATRO.Sdk.Services.PlayerData.PlayerDataManager.Instance.mPlayer;
		// After initNewMatch, slot 0 receives the local profile, current gold, and plane index,
		// level and rank, and then becomes me.
		OnlineManager.getInstance ().listplayers[0].userid = player.userid;
		OnlineManager.getInstance ().listplayers[0].disname = player.disname;
		OnlineManager.getInstance ().listplayers[0].level = player.level;
		OnlineManager.getInstance ().listplayers[0].typeuser = player.typeuser;
		OnlineManager.getInstance ().listplayers[0].gold = Constants.GetGold();
		OnlineManager.getInstance ().listplayers[0].planeidx = Constants.currentPlane.Value-1;
		OnlineManager.getInstance ().listplayers[0].planeLevel = Constants.GetLevelPlane(Constants.currentPlane - 1);
		OnlineManager.getInstance ().listplayers[0].planeRank = Constants.GetLevelRankPlane(Constants.currentPlane - 1);
		OnlineManager.getInstance ().me = OnlineManager.getInstance ().listplayers[0];
		OnlineManager.getInstance ().MapdatavsUser ();

		initWithData (OnlineManager.getInstance ().listplayers);
		randomPlayerfill ();
		txtCount.text = countFillPlayer.ToString ();
		// Exactly one rule text is shown: the first for two players, the second for four, the
		// third for any other count.
		if (num == 2) {
			txtlaw[0].gameObject.SetActive(true);
			txtlaw[1].gameObject.SetActive(false);
			txtlaw[2].gameObject.SetActive(false);
		} else if (num == 4) {
			txtlaw[1].gameObject.SetActive(true);
			txtlaw[0].gameObject.SetActive(false);
			txtlaw[2].gameObject.SetActive(false);
		} else {
			txtlaw[2].gameObject.SetActive(true);
			txtlaw[1].gameObject.SetActive(false);
			txtlaw[0].gameObject.SetActive(false);
		}
	} 
	void randomPlayerfill()
	{
        System.Random random = new System.Random();         
        // NextDouble returns a value in [0,1), so the delay runs from 2.5 seconds up to, but not
        // including, 7.5 seconds.
        double tw = random.NextDouble() * 5 + 2.5;   
        StartCoroutine (waitetofillplayer (tw));
	}
	IEnumerator  waitetofillplayer (double tw) {
        yield return new WaitForSeconds((float)tw);
        OnlineManager.getInstance ().nextPlayer ();
		// countFillPlayer indexes the slot being filled; it takes the user OnlineManager moved to,
		// marked typeuser 1, and the list refreshes before the count rises.
		OnlineManager.getInstance ().listplayers [countFillPlayer].userid = OnlineManager.getInstance ().getcurrUser ().fbid;
		OnlineManager.getInstance ().listplayers [countFillPlayer].disname = OnlineManager.getInstance ().getcurrUser ().username;
		OnlineManager.getInstance ().listplayers[countFillPlayer].typeuser = 1;
		updateList ();
		countFillPlayer++;
		txtCount.text = countFillPlayer.ToString ();
		// Until totalPlayer slots are filled, another random wait starts as a new coroutine.
		if (countFillPlayer < totalPlayer) {
			randomPlayerfill ();
		} else {
			yield return new WaitForSeconds(2f);
			AdManager.Instance.HideBanner(ConstantG2.TypeBanner.BOTTOM); 
			Constants.isEnless.Value = 0;
			Constants.isplayonline.Value = 1;
			com.miralio.sdkminigame.SDKManager.instance.LogScreenGoogleAnalytics ("Online_play");
			//Move to new level
			Constants.AddCoin (-OnlineManager.getInstance ().beted);
			Constants.SaveCoin ();
			StartCoroutine (OnlineManager.getInstance().updatePlayer ());
			// Match stats come from the current plane's level and are stored in Constants before
			// Loading opens with GamePlay as its target.
			int level = Constants.GetLevelPlane (Constants.currentPlane - 1);
			Constants.attackPlane.Value = LoadJsonUpgrade.instance.GetAttackPlaneByLevel (level);
			Constants.defendPlane.Value = LoadJsonUpgrade.instance.GetDefendPlaneByLevel (level);
			Constants.energyPlane.Value = LoadJsonUpgrade.instance.GetEnergyPlaneByLevel (level);
			Constants.currentLevel.Value = OnlineManager.getInstance ().levelPlay;
			Constants.levelLose = Constants.currentLevel.Value;
			LoadJsonQuest.instance.LoadJsonDataQuest("QuestLevel"+ OnlineManager.getInstance ().levelPlay.ToString());
			LoadingScreen.SCENE = "GamePlay";
			Application.LoadLevel ("Loading");
		}
	}
	public void show(int num, int bet)
	{
		// Plays the show animation and starts matchmaking at once; hide only plays the hide
		// animation.
		ani.Play ("show");
		findPlayer (num,bet);
	}
	public void hide()
	{
		ani.Play ("hide");
	}
}
