using UnityEngine;

/// <summary>
/// Keeps the player's save state as JSON in PlayerPrefs. The first start stores the defaults.
/// </summary>
public class SaveManager : MonoBehaviour
{
    public static SaveManager Instance;
    public SaveState state;

    const string saveKey = "save";

    void Awake()
    {
        Instance = this;
        if (PlayerPrefs.HasKey(saveKey))
        {
            state = JsonUtility.FromJson<SaveState>(PlayerPrefs.GetString(saveKey));
        }
        else
        {
            state = new SaveState();
            UpdateState();
        }
    }

    public void UpdateState()
    {
        PlayerPrefs.SetString(saveKey, JsonUtility.ToJson(state));
        PlayerPrefs.Save();
    }
}
