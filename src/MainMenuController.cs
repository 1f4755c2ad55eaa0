/*
 * Swaps the main menu and level select panels, opens store pages, and starts an ad-removal
 * purchase through the purchase manager.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class MainMenuController : MonoBehaviour
{
    public GameObject levelSelect;
    public GameObject mainMenuPanel;
    MyIAPManager iap;
    public void OnPlay()
    {
        levelSelect.SetActive(true);
        mainMenuPanel.SetActive(false);
    }
    public void OnBack()
    {
        mainMenuPanel.SetActive(true);
        levelSelect.SetActive(false);
    }
    public void OnRateUs()
    {
        Application.OpenURL("market://details?id=" + Application.identifier);
    }
    public void MoreApps()
    {
         Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }
    void Start()
    {
        // Restores normal speed, since Time.timeScale keeps its value across scene loads and a
        // changed value would carry into the menu.
        Time.timeScale = 1f;
    }
    public void RemoveAds()
    {
        // The manager is looked up on first use and kept for later presses.
        if(iap==null)
        {
            iap = FindObjectOfType<MyIAPManager>();
        }
        iap.BuyProductID(MyIAPManager.purchaseIDController[0].purchaseID,0);
    }
}
