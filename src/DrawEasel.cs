/*
 * Lets the player draw on an easel by stamping linePoint sprites under the paper child. LateUpdate
 * passes the held pointer position to ProcessPoint each frame. ProcessPoint converts it to world
 * space and draws only while the pointer is over this easel. Gaps between samples are filled with
 * ten evenly spaced dots, and lifting the pointer or leaving the easel starts a new stroke. Each
 * release over the easel picks a random color from colorList.
 */
using UnityEngine;
using System.Collections.Generic;

public class DrawEasel : BaneungMulchae
{
    List<Transform> allLines;
    Vector3 lastPoint;
    Vector3 lastPosition;
    public EaselSelectColor currentColor;

    public List<Color> colorList;

    bool isFirstPoint = true;
    Vector3 curTouchPosition;
    public Color curColor = Color.white;
    Transform paper;
    public GameObject linePoint;
    bool isDragging;

    protected override void Start()
    {
        base.Start();
        paper = transform.Find("paper");
    }
    public override void ActionStay(Vector3 mousePosition)
    {
    }

    public override void ActionUp(Vector3 mousePosition)
    {
        // colorList needs at least one entry. EaselSelectColor can also set curColor directly.
        curColor = colorList[Random.Range(0, colorList.Count)];

    }

    public override void ActionDown(Vector3 mousePosition)
    {

    }

    void ProcessPoint(Vector3 touchPosition)
    {
        curTouchPosition = Camera.main.ScreenToWorldPoint(touchPosition);
        Ray TPRay = new Ray(curTouchPosition, new Vector3(0, 0, 1));
        RaycastHit2D hit = Physics2D.GetRayIntersection(TPRay, 1000);
        if (hit.collider != null && hit.collider.GetComponent<DrawEasel>() == this)
        {
            if (!isFirstPoint)
            {
                Vector3 direction = (curTouchPosition - lastPoint);
                GameObject lp = Instantiate(linePoint, curTouchPosition, Quaternion.identity);
                lp.transform.GetComponent<SpriteRenderer>().color = curColor;
                lp.transform.SetParent(paper.transform);
                // lastPoint moves on only after more than 0.005 units of travel, so tiny moves add
                // up until the gap is worth filling.
                if (direction.magnitude > 0.005f)
                {
                    for (int i = 0; i < 10; i++)
                    {
                        // i runs from 0 to 9, so the dots cover lastPoint up to just short of the
                        // current point, which already has its own dot. From (0,0) to (0.1,0) they
                        // fall at 0, 0.01 and so on up to 0.09.
                        Vector3 lPos = lastPoint + (direction.normalized * (direction.magnitude / 10 * i));
                        GameObject lpb = Instantiate(linePoint, lPos, Quaternion.identity);
                        lpb.transform.GetComponent<SpriteRenderer>().color = curColor;
                        lpb.transform.SetParent(paper.transform);
                    }
                    lastPoint = curTouchPosition;
                }
            }
            else
            {
                GameObject lp = Instantiate(linePoint, curTouchPosition, Quaternion.identity);
                lp.transform.SetParent(paper.transform);
                lp.transform.GetComponent<SpriteRenderer>().color = curColor;
                lastPoint = curTouchPosition;
                isFirstPoint = false;
            }
        }
        else
        {
            isFirstPoint = true;
        }
    }
    void ProcessErase(Vector3 touchPosition)
    {
        curTouchPosition = Camera.main.ScreenToWorldPoint(touchPosition);
    }
    void LateUpdate()
    {

        if (JungangJojulja._Instance.m_Inputs.hold[0])
        {
            ProcessPoint(JungangJojulja._Instance.m_Inputs.m_MousePos[0]);
        }
        if (JungangJojulja._Instance.m_Inputs.up[0])
        {
            isFirstPoint = true;
        }

    }
}
