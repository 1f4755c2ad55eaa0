using UnityEngine;
using UnityEngine.UI;

public class ObjectScreenScript : MonoBehaviour
{
    public string[] objectiveText;
    public Text textObject;

    // Start is called before the first frame update
    void Start()
    {
        textObject.text = string.Empty;
        // The saved level number indexes objectiveText directly, so it needs one entry per level.
        textObject.text = objectiveText[PlayerPrefs.GetInt("LevelNo", 0)].ToString();
    }

    public void Ok()
    {
        gameObject.SetActive(false);
    }
}
