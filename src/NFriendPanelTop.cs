using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>One row of a level's top scores: name, score and avatar; outline marks the player's own row.</summary>
public class NFriendPanelTop : MonoBehaviour
{
    public Text txtName;
    public Text txtScore;
    public Image avatar;
    public Image outline;

    public void SetData(string name, int score, string avatarUrl)
    {
        txtName.text = name;
        txtScore.text = score.ToString();
        if (avatarUrl.Length > 0)
            StartCoroutine(LoadAvatar(avatarUrl));
    }

    IEnumerator LoadAvatar(string url)
    {
        WWW www = new WWW(url);
        yield return www;
        if (www.error == null)
        {
            Texture2D texture = www.texture;
            avatar.sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), Vector2.zero);
        }
    }
}
