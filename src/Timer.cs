/*
 * Tracks a 15-minute unlock window that starts when an ad is watched. The start time is stored as
 * a string under the PlayerPrefs key AdsTimer, so it survives restarts. TimerOn slides the timer
 * panel in, records the current time and sets the unlocked flag. About once a second, Update
 * refreshes the countdown label. Once the window has passed, it clears the flag, slides the panel
 * out and asks JungangJojulja to lock the scene.
 */
using UnityEngine;
using System.Collections;
using System;

public class Timer : Singleton<Timer> {

    public DateTime m_TimeWatched;
    float m_SecondsTimer = 0;
    public UILabel timeText;
    public bool m_CurrentlyUnlockedWithAds = false;

    /// <summary>
    /// Length of the window in minutes, shared by the check and the countdown.
    /// </summary>
    int waitMinute = 15;

    //すっごく愚かだということを知りつつも、ここで観察を行わなくちゃいけないし、くらくら。
    //AdsをみたらSetで記録する
    public void SetTimeWatched()
    {
        m_TimeWatched = DateTime.Now;
        PlayerPrefs.SetString("AdsTimer", m_TimeWatched.ToString());
    }

    public bool IsUnlockedWithAds()
    {
        LoadTimer();

        // The stored time is reloaded before each check. Example: watched 10 minutes ago gives 10
        // < 15, which is true; at 15 minutes or later it is false.
        return ( (DateTime.Now - m_TimeWatched).TotalMinutes < waitMinute);
    }

    void Start ()
    {
    }

    void EnableAdsTimer(bool value)
    {
        if (value) gameObject.SetActive(true);
    }

    /// <summary>
    /// 남은 시간을 계산
    /// </summary>
    public string GetTimeleftString()
    {
        // Example: 3 min 20 s after watching, 15:00 - 3:20 leaves 11:40, shown as "11:40". Only
        // the Minutes and Seconds parts are formatted, so any whole hours are dropped.
        TimeSpan t = new TimeSpan(0, waitMinute, 0) - (DateTime.Now - m_TimeWatched);
        return t.Minutes.ToString("00") + ":" + t.Seconds.ToString("00"); 
    }

    /// <summary>
    /// 현재 clock을 로드한다
    /// </summary>
    void LoadTimer()
    {
        if (PlayerPrefs.HasKey("AdsTimer"))
        {
            m_TimeWatched = DateTime.Parse(PlayerPrefs.GetString("AdsTimer"));
        }

        else
        {
            // With no saved time, a date far in the past makes the window count as expired.
            m_TimeWatched = new DateTime(2000, 1, 1);
        }
    }

    /// <summary>
    /// 스토리 컨트롤러에 있는 타이머같은 개념인데, AdsController 를 둠 
    /// </summary>
	void Update ()
    {
        // m_SecondsTimer adds up frame time, so this body runs roughly once per second and then
        // resets the counter.
        if (m_SecondsTimer > 1)
        {
            if (m_CurrentlyUnlockedWithAds)
                this.timeText.text = GetTimeleftString(); // UI업데이트

            // Clearing m_CurrentlyUnlockedWithAds makes this branch run once per expiry rather
            // than every second.
            if (!IsUnlockedWithAds() && m_CurrentlyUnlockedWithAds)
            {
                //닫아
                m_CurrentlyUnlockedWithAds = false;
                TimerOff();

                JungangJojulja._Instance.LockScene(); // 끄는 법을 조심해야 하지 .. (이상하면 다시켜지지)
            }
            m_SecondsTimer = 0;
        }
        else
            m_SecondsTimer += Time.deltaTime;
    }

    public void TimerOn()
    {
        StartCoroutine(TimerOnCo());
    }

    public void TimerOff()
    {
        StartCoroutine(TimerOffCo());
    }

    IEnumerator TimerOnCo()
    {
        // The panel slides over 0.5 s, to y -339 when shown and back to y -432 when hidden.
        TweenPosition.Begin(this.transform.Find("Timer").gameObject, 0.5f, new Vector3(-515f,-339f,0f));
        // SetTimeWatched overwrites the loaded time with the current time, so every TimerOn
        // restarts the full 15 minutes.
        LoadTimer();
        SetTimeWatched();
        m_CurrentlyUnlockedWithAds = true;
        yield return null;
    }

    IEnumerator TimerOffCo()
    {
        TweenPosition.Begin(this.transform.Find("Timer").gameObject, 0.5f, new Vector3(-515f, -432f, 0f));
        yield return null;
    }
}
