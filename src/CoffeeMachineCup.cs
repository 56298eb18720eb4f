/*
 * A pourable cup whose fill level drives a shader value on its liquid sprite. FillUp and FillDown
 * move subtOffset between 0 and initialOffset, and Update writes _worldY from the cup's height and
 * that offset every frame. While the cup is dragged, a ray from just above it looks for a JuiceCup
 * or CoffeeCup. On a hit the cup tilts, pours into the target and drains itself. Picking the cup
 * up tells the CoffeeMachine that no cup is in it.
 */
using UnityEngine;
using System.Collections;

public class CoffeeMachineCup : ArmsUpMount
{
    private bool isOnCup = false;
    private bool isStaying = false;
    public float initialOffset;
    private float subtOffset = 0;
    public Color liquidColor;
    public Transform liquidTrs;
    public CoffeeMachine Cm;
    public void Awake()
    {
        MaterialPropertyBlock block = new MaterialPropertyBlock();
        liquidTrs.transform.GetComponent<SpriteRenderer>().GetPropertyBlock(block);
        // Starts the shader value at 0 until Update's first write.
        block.SetFloat("_worldY", 0);
        liquidTrs.transform.GetComponent<SpriteRenderer>().SetPropertyBlock(block);
    }
    public void Start()
    {
        // Overrides any value set in the inspector, so capacity is always 0.5 once Start has run.
        initialOffset = 0.5f;
    }
    public override void ActionDown(Vector3 mousePosition)
    {
        base.ActionDown(mousePosition);
        Cm.cupIsIn = false;
    }
    public override void ActionUp(Vector3 mousePosition)
    {
        isStaying = false;
        base.ActionUp(mousePosition);
    }
    public override void ActionStay(Vector3 mousePosition)
    {
        isStaying = false;
        base.ActionStay(mousePosition);
        // Below 0.05, which is about six FillUp steps, the cup counts as empty: it neither pours
        // nor tilts toward a target, and Update straightens it.
        if (subtOffset < 0.05f)
        {
            return;
        }
        // The ray starts 0.1 above the cup and runs along +z, so it hits whatever lies under that
        // point in the 2D scene.
        Ray TPRay = new Ray(transform.position + new Vector3(0, 0.1f, 0), new Vector3(0, 0, 1));
        RaycastHit2D hit = Physics2D.GetRayIntersection(TPRay, 1000);
        if (hit.collider != null && hit.collider.gameObject.GetComponent<JuiceCup>() != null)
        {
            isStaying = true;
            // The pour sound plays only on the first tick over a target, not on every frame.
            if (!isOnCup)
            {
                JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.WaterPouring);
            }
            isOnCup = true;
            hit.collider.GetComponent<JuiceCup>().FillUp();
            hit.collider.GetComponent<JuiceCup>().ChangeColor(liquidColor);
            FillDown();
        }
        else if (hit.collider != null && hit.collider.gameObject.GetComponent<CoffeeCup>() != null)
        {
            isStaying = true;
            if (!isOnCup)
            {
                JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.WaterPouring);
            }
            isOnCup = true;
            hit.collider.GetComponent<CoffeeCup>().FillUp();
            hit.collider.GetComponent<CoffeeCup>().ChangeColor(liquidColor);
            FillDown();
        }
        else
        {
            isOnCup = false;
        }
        transform.localEulerAngles = Vector3.Lerp(transform.localEulerAngles, new Vector3(transform.localEulerAngles.x, transform.localEulerAngles.y, isOnCup ? 40 : 0), Time.deltaTime * 15);
    }
    public void FillDown()
    {
        // A drain step is half a fill step, 0.5 / 60 * 0.5 ≈ 0.0042, so pouring out a full cup
        // takes about 120 ticks.
        if (subtOffset > 0)
            subtOffset -= initialOffset / 60 * 0.5f;
    }
    public void FillUp()
    {
        if (subtOffset < initialOffset)
            subtOffset += initialOffset / 60;
    }

    public virtual void Update()
    {
        MaterialPropertyBlock block = new MaterialPropertyBlock();
        liquidTrs.transform.GetComponent<SpriteRenderer>().GetPropertyBlock(block);
        // Example: with the cup at y = 2 and subtOffset = 0.25, _worldY is 2 - 0.5 + 0.25 = 1.75.
        // A full cup gives 2 and an empty one gives 1.5.
        block.SetFloat("_worldY", transform.position.y - initialOffset + subtOffset);
        liquidTrs.transform.GetComponent<SpriteRenderer>().SetPropertyBlock(block);
        if (!isStaying)
        {
            transform.localEulerAngles = Vector3.Lerp(transform.localEulerAngles, new Vector3(transform.localEulerAngles.x, transform.localEulerAngles.y, 0), Time.deltaTime * 20);
        }
    }

    IEnumerator FillUpCo()
    {
        yield return null;
    }
}
