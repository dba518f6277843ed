using UnityEngine;

/// <summary>The whole save in the cloud: saved after a purchase, loaded from the saved game the player picks.</summary>
public class DataManager : MonoBehaviour
{
    public void SaveData()
    {
        Singleton<PlayGameServiceManager>.Instance.SaveGame(PlayerData.FromSave());
    }

    public void LoadData()
    {
        MenuEventListener.instance.ShowSaveGame();
    }
}
