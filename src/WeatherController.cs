/*
 * Drives a weather menu and scene effects. PushButton toggles a row of buttons under
 * "GUI/Button/WeatherButton", but does nothing while the current scene is locked. Opening and
 * closing stagger the buttons 0.2 s apart, enabling or disabling each BoxCollider and sliding each
 * button out to x = −buttonSpace·(i+1) or back to 0. weatherButtonAniming keeps these runs from
 * overlapping. ToDayTime, ToSunSet and ToNight call ChangeBg with 0, 1 and 2 on every child of the
 * current floor's "BGSkyGroup", and ToRainyDay toggles that floor's rain particles and the rain
 * sound together.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WeatherController : MonoBehaviour {
    private Transform weatherButton;
    public float buttonSpace;
    /// <summary>
    /// Flipped only when an open or close animation actually starts.
    /// </summary>
    bool isOpen;

    private ParticleSystem rainPtc;
    
    public Transform camFrontSprite;
    /// <summary>
    /// True from the start of an open or close coroutine until its last button's tween has been
    /// started; the tweens may still be running after it clears.
    /// </summary>
    public bool weatherButtonAniming;

    void Start()
    {
        weatherButton = JungangJojulja._Instance.transform.Find("GUI/Button/WeatherButton");
    }

    public void PushButton()
    {
        if (JungangJojulja._Instance.m_Camera.curSceneLocked)
        {
            return;
        }

        if (!isOpen)
        {
            OpenButton();
        }
        else
        {
            CloseButton();
        }
    }

    public void OpenButton()
    {
        // In ad mode 0 an ad is requested on every open attempt, even one ignored below because an
        // animation is still running.
        if (JungangJojulja._Instance.localData.GetAdsMode() == 0)
        {
            AdmobJojulja.Instance.ShowAdRoutine();
        }

        // A press during an animation is ignored and isOpen stays unchanged, so the next press
        // tries the same direction again.
        if (!weatherButtonAniming)
        {
            isOpen = true;
            StartCoroutine(OpenButtonCo());
        }
    }

    public void CloseButton()
    {
        if (!weatherButtonAniming)
        {
            isOpen = false;
            StartCoroutine(CloseButtonCo());
        }
    }

    public void ToNight()
    {
        // Every child of "BGSkyGroup" must have a BackgroundBlending.
        Transform curSkyGroup = JungangJojulja._Instance.m_Camera.GetCurrentFloorObject().transform.Find("BGSkyGroup");

        for (int i = 0; i < curSkyGroup.childCount; i++)
        {
            curSkyGroup.GetChild(i).GetComponent<BackgroundBlending>().ChangeBg(2);
        }
    }

    public void ToDayTime()
    {
        Transform curSkyGroup = JungangJojulja._Instance.m_Camera.GetCurrentFloorObject().transform.Find("BGSkyGroup");

        for (int i = 0; i < curSkyGroup.childCount; i++)
        {
            curSkyGroup.GetChild(i).GetComponent<BackgroundBlending>().ChangeBg(0);
        }
    }


    public void ToSunSet()
    {
        Transform curSkyGroup = JungangJojulja._Instance.m_Camera.GetCurrentFloorObject().transform.Find("BGSkyGroup");

        for (int i = 0; i < curSkyGroup.childCount; i++)
        {
            curSkyGroup.GetChild(i).GetComponent<BackgroundBlending>().ChangeBg(1);
        }
    }

    public void ToRainyDay()
    {
        // Looked up afresh on each call, so it always acts on the current floor's "RainParticle".
        rainPtc = JungangJojulja._Instance.m_Camera.GetCurrentFloorObject().transform.Find("RainParticle").GetComponent<ParticleSystem>();

        // Whether the particles are playing decides the toggle, and the "RainSound" source on this
        // object is stopped or started to match.
        if(rainPtc.isPlaying)
        {
            transform.Find("RainSound").GetComponent<AudioSource>().Stop();
            rainPtc.Stop();
        }
        else
        {
            transform.Find("RainSound").GetComponent<AudioSource>().Play();
            rainPtc.Play();
        }

    }

    IEnumerator OpenButtonCo()
    {
        weatherButtonAniming = true;
        // The wait comes before each button, so n buttons take n·0.2 s. With buttonSpace 1.5,
        // button 0 goes to x −1.5 and button 1 to −3.0.
        for (int i = 0; i < weatherButton.childCount; i++)
        {
            yield return new WaitForSeconds(0.2f);
            GameObject curButton = weatherButton.GetChild(i).gameObject;
            curButton.GetComponent<BoxCollider>().enabled = true;
            float curTargetX = (buttonSpace) * (i + 1);
            TweenPosition.Begin(curButton, 0.3f, new Vector3(-curTargetX, curButton.transform.localPosition.y, curButton.transform.localPosition.z));
        }
        weatherButtonAniming = false;
        yield return null;
    }

    IEnumerator CloseButtonCo()
    {
        weatherButtonAniming = true;

        // Closes in reverse order, from the last child back to the first.
        for (int i = weatherButton.childCount; i > 0; i--)
        {
            yield return new WaitForSeconds(0.2f);
            GameObject curButton = weatherButton.GetChild(i - 1).gameObject;
            curButton.GetComponent<BoxCollider>().enabled = false;
            float curTargetX = (buttonSpace) * (i);
            // Every button returns to local x 0, keeping its y and z.
            TweenPosition.Begin(curButton, 0.3f, new Vector3(0, curButton.transform.localPosition.y, curButton.transform.localPosition.z));
        }
        weatherButtonAniming = false;
        yield return null;
    }
}
