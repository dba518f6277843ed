/*
 * One leaderboard row. SetInfo fills the name, avatar, score, level and plane image from a
 * UserLeaderBoard, and SetRank sets the medal image and the gold background. The avatar loads from
 * a web URL in a coroutine and replaces the previous one when it arrives.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using com.miralio.sdkminigame;

public class ItemLeaderboardFb : MonoBehaviour {
	private int rank;

	public Image imgAvatar;
	public Text txtName;
	public Text txtScore;
	public Text txtLevel;
	public Image imgPlane;
	public GameObject bgGlod;
	public Image imgRank;

	string score;
	string level;
	string idPlane;

	int lengthLevel = 2;
	int lengthIdplane = 2;

	List<string> aboutScore = new List<string>();

	/// <summary>The avatar this row made at its last load, freed when the next load replaces it.</summary>
	Sprite loadedAvatar;

	public void SetInfo(UserLeaderBoard scoresFb){
		gameObject.SetActive (true);
		txtName.text = scoresFb.userName;
		GetAvatar (scoresFb.id);

		// The score packs three values. For 1234517 the text splits into score "123", level "45"
		// and plane id "17", and the plane id picks imagePlane[17].
		aboutScore = analyzeScore (scoresFb.score.ToString ());

		score = aboutScore [0];
		level = aboutScore [1];
		idPlane = aboutScore [2];

		txtScore.text = score;
		txtLevel.text = level;

		imgPlane.sprite = DataSocial.instance.getImgPlane (int.Parse(idPlane));
	}

	private void GetAvatar (string id){
		StartCoroutine (LoadingImg (ParaSocial.URL1FB + id + ParaSocial.URL2FB));
	}


	IEnumerator LoadingImg (string url) {
		WWW loading = new WWW (url);
		yield return loading;

		Texture2D texture = new Texture2D (80, 80);

		loading.LoadImageIntoTexture (texture);
		loading.Dispose ();
		if (loadedAvatar != null) {
			Destroy (loadedAvatar.texture);
			Destroy (loadedAvatar);
		}
		// The old sprite and its texture are destroyed before the new one is kept, so reloading a
		// row does not pile up textures. LoadImageIntoTexture resizes the 80×80 texture to match
		// the downloaded image.
		loadedAvatar = imgAvatar.sprite = Sprite.Create (texture, new Rect (0, 0, texture.width, texture.height), Vector2.zero);

	}

	public void SetRank(int rank){

		this.rank = rank;
		SetImgRank (rank);
		SetActiveGold ();
	}

	List<string> analyzeScore(string score){

		List<string> list = new List<string> ();
		int count = score.Length;

		// With fewer than five characters, all three parts read "00", and the plane id then parses
		// to 0.
		if (count < 5) {
			list.Add ("00");
			list.Add ("00");
			list.Add ("00");
			return list;
		}

		list.Add (score.Substring(0, count - lengthLevel - lengthIdplane));
		list.Add (score.Substring(count - lengthLevel - lengthIdplane, lengthLevel));
		list.Add (score.Substring(count - lengthIdplane, lengthIdplane));

		return list;
	}

	public void SetImgRank(int rank){

		// Only ranks 0 to 2 get a medal, taken from the same index of DataSocial.instance.imgRank;
		// a negative rank matches no case and leaves the image as it was.
		if (rank > 2) {
			imgRank.gameObject.SetActive (false);
			return;
		}

		switch (rank) {
		case 0:
			imgRank.sprite = DataSocial.instance.imgRank [rank];
			imgRank.gameObject.SetActive (true);
			break;
		case 1:
			imgRank.sprite = DataSocial.instance.imgRank [rank];
			imgRank.gameObject.SetActive (true);
			break;
		case 2:
			imgRank.sprite = DataSocial.instance.imgRank [rank];
			imgRank.gameObject.SetActive (true);
			break;
		}
	}

	public void SetActiveGold(){
		// rankNow starts at 99, beyond any row index, so no row turns gold until rankNow is set.
		if (rank == ParaSocial.rankNow) {
			bgGlod.SetActive (true);
		} else {
			bgGlod.SetActive (false);
		}
	}
}
