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
        // The saved level number counts from 1 and objectiveText holds one entry per level from 0.
        textObject.text = objectiveText[PlayerPrefs.GetInt("LevelNo", 1) - 1];
    }

    public void Ok()
    {
        gameObject.SetActive(false);
    }
}
