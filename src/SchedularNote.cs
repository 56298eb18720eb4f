/*
 * Toggles the child object named drawEasel on or off with every press, playing the
 * reservation-paper sound each time. isEaselOn mirrors its shown state.
 */
using UnityEngine;

public class SchedularNote : BaneungMulchae
{
    bool isEaselOn = false;

    public override void ActionDown(Vector3 mousePosition)
    {
        JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.ReserVationPaper);

        if (!isEaselOn)
        {
            isEaselOn = true;
            transform.Find("drawEasel").gameObject.SetActive(true);
        }
        else
        {
            isEaselOn = false;
            transform.Find("drawEasel").gameObject.SetActive(false);
        }
    }
}
