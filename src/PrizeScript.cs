/*
 * Runs a cooldown button for a prize wheel. Begin reads the last spin's tick count from the
 * LastSpin string. If msToWait milliseconds have not passed since then, it disables the button and
 * its Scaling pulse. While the button is disabled, Update draws a countdown and enables it again
 * once IsWheelReady succeeds. ClickToPrize saves the current ticks and starts a new wait.
 */
using UnityEngine;
using UnityEngine.UI;
using System;


public class PrizeScript : MonoBehaviour
{
    public bool isButton;
    public float msToWait = 5000f;
    private Text wheelTimer;
    private Button startButton;
    private ulong lastSpin;
    private Color reservColor;
    private float reserv;
    bool isBonusTry;
    void Start()
    {
        Begin();
    }

    void Update()
    {
        if (!startButton.IsInteractable())
        {
            if (IsWheelReady())
            {
                startButton.interactable = true;
                GetComponent<Scaling>().enabled = true;
                wheelTimer.color = reservColor;
            }
            else
            {
                if (SpinWheel.isTry)
                {
                    // reserv keeps the normal wait, so ClickToPrize can restore it after this
                    // one-time zero wait, which makes the next check report the wheel ready.
                    reserv = msToWait;
                    msToWait = 0;
                    SpinWheel.isTry = false;
                }
                ulong t = (ulong)DateTime.Now.Ticks - lastSpin;
                // DateTime ticks are 100 nanoseconds each, so dividing by 10000 gives
                // milliseconds.
                ulong ms = t / 10000;
                float secToWait = (msToWait - ms) / 1000f;
                string text = string.Empty;
                // With 3725.4 seconds left the label reads 1:02:05. Hours are not zero-padded;
                // minutes and seconds are.
                text += ((int)secToWait / 3600).ToString() + ":";
                secToWait -= (int)secToWait / 3600 * 3600;
                text += ((int)secToWait / 60).ToString("00") + ":";
                text += ((int)secToWait % 60).ToString("00");
                wheelTimer.text = text;
            }
        }
    }

    public void Begin()
    {
        reserv = msToWait;
        startButton = GetComponent<Button>();
        // LastSpin holds a tick count. Before the first spin it reads as 0, so the wheel is ready.
        lastSpin = ulong.Parse(PlayerPrefs.GetString("LastSpin", "0"));
        wheelTimer = GetComponentInChildren<Text>();
        reservColor = wheelTimer.color;
        if (!IsWheelReady())
        {
            startButton.interactable = false;
            GetComponent<Scaling>().enabled = false;
            if (!isButton)
            {
                GetComponentInParent<InteractableDPButton>().NotActive();
            }
        }  
    }

    public void ClickToPrize()
    {
        lastSpin = (ulong)DateTime.Now.Ticks;
        PlayerPrefs.SetString("LastSpin", lastSpin.ToString());
        startButton.interactable = false;
        wheelTimer.color = Color.white;
        msToWait = reserv;
        GetComponent<Scaling>().enabled = false;
    }

    /// <summary>
    /// The wheel is ready only once the wait is strictly exceeded. The check also sets the label
    /// and may activate the parent button.
    /// </summary>
    private bool IsWheelReady()
    {
        ulong t = (ulong)DateTime.Now.Ticks - lastSpin;
        ulong ms = t / 10000;
        float secToWait = (msToWait - ms) / 1000f;
        if (secToWait < 0)
        {
            if (isButton)
            {
                wheelTimer.text = "SPIN!";
            }
            else
            {
                wheelTimer.text = "READY!";
                GetComponentInParent<InteractableDPButton>().Active();
            }
            return true;
        }
        else
        {
            return false;
        }
    }
}
