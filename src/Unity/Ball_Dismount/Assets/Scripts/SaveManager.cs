/*
 * Holds the player's SaveState for the whole game: Awake keeps the object across loads and reads
 * the state from the PlayerPrefs key "save" as XML, or starts a fresh state when the key is
 * absent. Ball ownership is a bit mask in which ball i is owned when bit i is set, and BuyBall
 * spends the coins, sets the bit and saves at once.
 */
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

public class SaveManager : MonoBehaviour
{
    public static SaveManager Instance;

    public SaveState state;

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
        Instance = this;
        Load();
    }

    // Writes the state to PlayerPrefs "save", XML-serialized
    public void Save()
    {
        StringWriter writer = new StringWriter();
        new XmlSerializer(typeof(SaveState)).Serialize(writer, state);
        PlayerPrefs.SetString("save", writer.ToString());
    }

    public void Load()
    {
        if (PlayerPrefs.HasKey("save"))
        {
            StringReader reader = new StringReader(PlayerPrefs.GetString("save"));
            state = (SaveState)new XmlSerializer(typeof(SaveState)).Deserialize(reader);
        }
        else
        {
            state = new SaveState();
        }
    }

    public bool IsBallOwned(int index)
    {
        // Index 2 tests mask 4, so the default mask of 1 owns only ball 0.
        return (state.ballOwned & (1 << index)) != 0;
    }

    public bool BuyBall(int index, int cost)
    {
        // A cost equal to the coins held is allowed and leaves 0 coins.
        if (state.coins < cost)
        {
            return false;
        }

        state.coins -= cost;
        state.ballOwned |= 1 << index;
        Save();
        return true;
    }
}
