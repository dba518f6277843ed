/*
 * Fills the leaderboard panel from SocialController.instance.listUser and can animate the player's
 * row climbing to a new rank. Awake caches each child row, its RectTransform and its starting
 * local position. ShowLeaderBoard hides all rows, then shows up to MAXI_ITEM of them in list
 * order, using the list index as the rank. The animation only moves rows on screen, so OnDisable
 * puts every child back at its cached position.
 */
using System.Collections;
using com.miralio.sdkminigame;
using System.Collections.Generic;
using UnityEngine;

public class HandlePanelLeaderBoard : MonoBehaviour
{
	
	public RectTransform                content;
	public RectTransform[]                  listItemTras;
	Vector3[]       					listPositionItem;

	List<RectTransform>	test = new List<RectTransform> ();
	List<ItemLeaderboardFb> _listItem = new List<ItemLeaderboardFb>();

	RectTransform trTemporaty;

	public static HandlePanelLeaderBoard instance;

	float heightElement = 105;
	float widthtElement = 460;

	Vector2 vectorTmp;

	void Awake(){
		vectorTmp = new Vector2 (0, 0);
		instance = this;

		_listItem.Clear ();
		listItemTras = new RectTransform[ParaSocial.MAXI_ITEM];
		listPositionItem = new Vector3[ParaSocial.MAXI_ITEM];

		// Row i is later matched to user i, so the order of the children under content sets the
		// display order.
		for (int i = 0; i < content.childCount; i++) {
			Transform tras = content.GetChild (i);
			_listItem.Add (tras.GetComponent<ItemLeaderboardFb> ());
			listItemTras [i] = tras.GetComponent<RectTransform> ();
			listPositionItem [i] = listItemTras [i].localPosition;
		}

	}

	void OnDisable(){
		for (int i = 0; i < content.childCount; i++) {
			content.GetChild (i).localPosition = listPositionItem [i];
		}
	}

	void Clear ()
	{
		foreach (ItemLeaderboardFb itemLeadFb in _listItem) {
			itemLeadFb.gameObject.SetActive (false);
		}
	}

	public void ShowLeaderBoard ()
	{
		Clear ();
		GetLeaderBoard ();
	}

	void GetLeaderBoard ()
	{
		List<UserLeaderBoard> datas = SocialController.instance.listUser;
		if(datas == null){
			return;
		}
		int length_ = ParaSocial.MAXI_ITEM;
		if (datas.Count < length_) {
			length_ = datas.Count;
		}

		// Content height grows with the row count: 7 users give 7 × 105 = 735 high by 460 wide.
		vectorTmp.x = widthtElement;
		vectorTmp.y = length_ * heightElement;
		content.sizeDelta = vectorTmp;

		for (int i=0; i<length_; i++) {
			_listItem[i].gameObject.SetActive (true);
			_listItem [i].SetInfo (datas [i]);
			_listItem [i].SetRank (i);
		}

		// The flag is one-shot and is cleared here so the climb plays only once; rankNow is set
		// before the coroutine starts running.
		if (ParaSocial.checkLeaderBoardSpecial) {
			ParaSocial.checkLeaderBoardSpecial = false;

			StartCoroutine (SwapOrder(ParaSocial.rankTmp, ParaSocial.rankCurrPlayer));
			ParaSocial.rankNow = ParaSocial.rankTmp;
		}
	}

	/// <summary>
	/// After two seconds the row at last moves to the slot of first, and rows first through last−1
	/// each move down one slot. For first 2 and last 5, row 5 goes to slot 2 and rows 2, 3 and 4 go
	/// to slots 3, 4 and 5. Only positions change; the arrays keep their order.
	/// </summary>
	IEnumerator SwapOrder(int first, int last){
		yield return new WaitForSeconds (2);

		LeanTween.moveLocal (listItemTras [last].gameObject, listPositionItem [first], 1);
		_listItem [last].SetImgRank (first);

		_listItem [first].SetImgRank (last);
		for (int i = first; i < last; i++) {
			LeanTween.moveLocal (listItemTras [i].gameObject, listPositionItem [i + 1], 1);
			_listItem [i].SetImgRank (i + 1);
		}  

		// GetLeaderBoard has already set rankNow to rankTmp, so this stores the new rank, which
		// DataSocial then saves.
		ParaSocial.rankCurrPlayer = ParaSocial.rankNow;
	}

	IEnumerator SetupOrder(int first, int last){

		yield return new WaitForSeconds (1.5f);

		if (last - first < 2) {
			trTemporaty = listItemTras [last];
			listItemTras [last] = listItemTras [first];
			listItemTras [first] = trTemporaty;
		} else { 
			trTemporaty = listItemTras [first];
			listItemTras [first] = listItemTras [last];

			for (int i = last; i > (first + 1); i--) {
				listItemTras [i] = listItemTras [i - 1];
			}

			listItemTras [first + 1] = trTemporaty;
		}

		for (int i = 0; i < 10; i++) {
			Debug.Log (listItemTras[i].localPosition);
		}
	}
}
