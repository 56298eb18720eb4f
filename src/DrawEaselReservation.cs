/*
 * Draws strokes on this easel's paper: while the pointer is held, each LateUpdate turns the screen
 * position into a world point. If that point hits this component's collider, linePoint dots in
 * curColor are stamped under the paper child. A stroke restarts on release or when the pointer
 * leaves the easel. Its Action handlers are empty, so clicks change neither color nor state, and
 * curColor stays whatever the inspector or other code sets.
 */
using UnityEngine;
using System.Collections.Generic;

public class DrawEaselReservation : BaneungMulchae
{
    List<Transform> allLines;
    Vector3 lastPoint;
    Vector3 lastPosition;
    public EaselSelectColor currentColor;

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
    }

    public override void ActionDown(Vector3 mousePosition)
    {
    }

    void ProcessPoint(Vector3 touchPosition)
    {
        curTouchPosition = Camera.main.ScreenToWorldPoint(touchPosition);
        Ray TPRay = new Ray(curTouchPosition, new Vector3(0, 0, 1));
        // The ray runs along +z from the touch point and reaches up to 1000 units.
        RaycastHit2D hit = Physics2D.GetRayIntersection(TPRay,1000);
        // Only a hit on this easel counts, so strokes stay on it.
        if (hit.collider != null && hit.collider.GetComponent<DrawEaselReservation>() == this)
        {
            if (!isFirstPoint)
            {
                Vector3 direction = (curTouchPosition - lastPoint);
                GameObject lp = Instantiate(linePoint, curTouchPosition, Quaternion.identity);
                lp.transform.GetComponent<SpriteRenderer>().color = curColor;
                lp.transform.SetParent(paper.transform);
                // Below 0.005 units of travel only the single dot is placed and lastPoint stays
                // put, so slow drags still link up once the gap grows.
                if (direction.magnitude > 0.005f) 
                {
                    for(int i =0; i < 10; i++)
                    {
                        // Ten dots step from lastPoint by a tenth of the gap each. For example, a
                        // gap of 0.2 gives dots 0.02 apart, with the last one 0.02 short of the
                        // current dot.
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
        if(JungangJojulja._Instance.m_Inputs.up[0])
        {
            isFirstPoint = true;
        }

    }
}
