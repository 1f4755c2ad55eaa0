/*
 * Tracks player health: MaxHealth is the live value that falls, while TotalHealth keeps the
 * starting value copied in Start. Below zero, time stops, the die animation plays and the fail
 * screen shows. WatchVideoToContinue requests an ad video, and WathedSuccess refills health, hides
 * the fail screen and resumes time.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerHealth : MonoBehaviour
{
    public Image playerhealthBAr;
    Animator anim;
    public GameObject levelFail;
    public GameObject time;
    public GameObject pauseBUton;
    public GameObject health;
    public GameObject firModeButton;
    public GameObject sliderButton;
    public GameObject RobotButton;
    public GameObject fireButton;

    public float MaxHealth = 100f;
    public float damageValue=0.1f;



    public float TotalHealth;

    public float destroyTime = 2f;
    // Start is called before the first frame update
    void Start()
    {
        TotalHealth = MaxHealth;
        anim = GetComponent<Animator>();

    }



    public void TakeDamage(Vector3 hitPoint)
    {
        // Once health is below zero, further hits are ignored, so death triggers only once.
        if (MaxHealth < 0)
            return;

        MaxHealth -= damageValue;
        // With the defaults, the first hit leaves 99.9, giving a fill of 0.999.
        playerhealthBAr.fillAmount = MaxHealth / TotalHealth;

        if (MaxHealth<0)
        {
            Time.timeScale = 0;
            anim.SetTrigger("die");
            levelFail.SetActive(true);
        }

    }

    public void WatchVideoToContinue()
    {
        MyAdsHandler.Instance.WatchVideo1btn();
        Time.timeScale = 0;
    }

    public void WathedSuccess()
    {
        MaxHealth = TotalHealth;
        playerhealthBAr.fillAmount = MaxHealth / TotalHealth;
        levelFail.SetActive(false);
        Time.timeScale = 1;
    }
}
