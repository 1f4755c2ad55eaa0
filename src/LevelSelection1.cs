/*
 * Unlocks level tiles up to a saved count; picking an unlocked tile highlights it, saves its
 * 1-based number as "LevelNo" and starts loading.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelection1 : MonoBehaviour
{
    /// <summary>
    /// 1-based number of the chosen level; 0 means none yet.
    /// </summary>
    int lastno;
    public GameObject _levelSelection;
    public AsynLoadingScreen loadScene;
    MainMenuController mainMan;

   private void Start()
   {
        int p = PlayerPrefs.GetInt("UnlockLevels");
        // A missing key reads 0, so a first run saves 1 and keeps the first level open.
        if (p==0)
        {
            p = 1;
            PlayerPrefs.SetInt("UnlockLevels", 1);
        }
        for (int i=0;i< p; i++)
        {
            _levelSelection.transform.GetChild(i).GetChild(1).gameObject.SetActive(false);
            _levelSelection.transform.GetChild(i).gameObject.GetComponent<Button>().interactable = true;
        }
   }
    public void OnLevelSelect(int no)
    {
        if(!_levelSelection.transform.GetChild(no-1).GetChild(0).gameObject.activeInHierarchy)
        {
            if(lastno!=0)
            {
                // Turns the stored number into a child index, so choosing 2 after 3 whitens child
                // 2 and greys child 1.
                lastno--;
            }
            _levelSelection.transform.GetChild(lastno).gameObject.GetComponent<Image>().color = Color.white;
            _levelSelection.transform.GetChild(no - 1).gameObject.GetComponent<Image>().color = Color.grey;          
            lastno = no;
            OnPlay();
        }
       
    }
    public void OnPlay()
    {
        if (lastno != 0)
        {
            loadScene.gameObject.SetActive(true);
            loadScene.GamePlay();
            PlayerPrefs.SetInt("LevelNo", lastno);
        }
    }
}
