/*
 * Runs timed in-game bonuses. Once other code sets the static bonusNow, Update rolls a random icon
 * a single time and shows it as a button. Pressing the button calls StartBonus, which starts a
 * radial countdown on the icon and one of three effects chosen by the rolled index: slow motion,
 * double coins per pickup, or a doubled ThrowObject.koef. Each effect coroutine restores its
 * setting after the effect time and calls EndBonus, which hides the icon and clears isBonus so
 * another roll can happen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BonusManager : MonoBehaviour
{


    public Sprite[] bonusIcon;
    public Image bonusPlace;
    public float slowMoSpeed;
    public float bonusEffectTime;
    /// <summary>
    /// Static and true from the moment the icon is shown until EndBonus or a new scene start,
    /// which blocks a new roll in Update.
    /// </summary>
    public static bool isBonus = false;
    public GameObject FreezeEffect;
    public Text bonusText;
    [HideInInspector]
    public int bonusCount;
    public static bool bonusNow;
    int index;
    // Start is called before the first frame update
    void Start()
    {
         // Static multipliers survive scene loads, so they are reset here in case a scene ended
         // during a bonus.
         CoinPickUp.koef = 1;
         ThrowObject.koef = 1;
        bonusPlace.gameObject.SetActive(false);
        FreezeEffect.SetActive(false);
        bonusCount = 10;
        BonusCountInTab();
        bonusNow = false;
        isBonus = false;
    }
    

    

    // Update is called once per frame
    void Update()
    {
        if(bonusNow == true)
        {
            if(isBonus ==false)
            {

                index = Random.Range(0, bonusIcon.Length);
                bonusPlace.GetComponent<Button>().interactable = true;
                bonusPlace.gameObject.SetActive(true);
                bonusPlace.sprite = bonusIcon[index];
                isBonus = true;
            }
        }
        

    }

    public void StartBonus()
    {
        
        
       
        // RadialTimer reads index to size its countdown, so index must still hold the value rolled
        // in Update.
        StartCoroutine(RadialTimer());
        bonusNow = false;
        bonusText.gameObject.SetActive(false);
        bonusPlace.GetComponent<Button>().interactable = false;

        switch (index)
        {

            case 0:
                StartCoroutine(SlowMotion());
                break;
            case 1:
                StartCoroutine(FSxTwo());
                break;
            case 2:
                StartCoroutine(ScorexTwo());
                break;

        }
        bonusPlace.color = new Color(1f, 1f, 1f, 0.7f);

    }

    public void BonusCountInTab()
    {
        bonusText.text = bonusCount.ToString();
    }

    void EndBonus()
    {
        bonusText.gameObject.SetActive(true);
        bonusPlace.gameObject.SetActive(false);
        isBonus = false;
        bonusPlace.color = Color.white;
    }


    public  void EndSlowMo()
    {
        
      
        Time.timeScale = 1f;
        if (FreezeEffect != null)
            FreezeEffect.SetActive(false);
       
        

    }
    IEnumerator RadialTimer()
    {
        float mainTime;
        if(index == 0)
        {
            // Slow motion runs in scaled time, so the countdown length is scaled to match the wait
            // in SlowMotion.
            mainTime = bonusEffectTime * slowMoSpeed;
        }
        else
        {
            mainTime = bonusEffectTime;
        }
        float time = mainTime;
        
        while (time > 0)
        {   
            time -= Time.deltaTime;
            bonusPlace.fillAmount = time / mainTime;

            yield return new WaitForSeconds(Time.deltaTime/2.1f);
        }
        yield return new WaitForSeconds(0.5f);   
        bonusPlace.fillAmount = 1;
        
    }
    IEnumerator SlowMotion()
    {
       
        FreezeEffect.SetActive(true);
        Time.timeScale = slowMoSpeed;
        // WaitForSeconds counts scaled time. With bonusEffectTime 5 and slowMoSpeed 0.5, this
        // waits 2.5 scaled seconds, which is 5 real seconds.
        yield return new WaitForSeconds(bonusEffectTime * Time.timeScale);
        EndSlowMo();
        EndBonus();

    }
    IEnumerator FSxTwo()
    {
        // This doubles the coins that each FishCookie pickup adds in CoinPickUp.
        CoinPickUp.koef = 2;
        
        yield return new WaitForSeconds(bonusEffectTime );
            CoinPickUp.koef = 1;
        EndBonus();

    }
    IEnumerator ScorexTwo()
    {
        ThrowObject.koef = 2;
        yield return new WaitForSeconds(bonusEffectTime );
            ThrowObject.koef = 1;
        EndBonus();

    }
}
