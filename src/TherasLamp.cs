/*
 * Each press plays a click and toggles the lamp by showing one of the child objects LampOn and
 * LampOff and hiding the other. isLampOn starts false, so the first press turns the lamp on.
 */
using UnityEngine;

public class TherasLamp : BaneungMulchae {

    bool isLampOn;

    public override void ActionDown(Vector3 mousePosition)
    {
        JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.LightClick);

        if (!isLampOn)
        {
            isLampOn = true;
            this.transform.Find("LampOn").gameObject.SetActive(true);
            this.transform.Find("LampOff").gameObject.SetActive(false);
        }

        else
        {
            isLampOn = false;
            this.transform.Find("LampOn").gameObject.SetActive(false);
            this.transform.Find("LampOff").gameObject.SetActive(true);
        }
    }
}
