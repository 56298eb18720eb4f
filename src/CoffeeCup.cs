/*
 * Holds a cup's liquid level and tint: callers step the liquid sprite up or down by 0.01 local
 * units between about -0.109 and 0.109, and blend its color a little on each call.
 */
using UnityEngine;

public class CoffeeCup : BaneungMulchae
{
    private Transform juice;
    private float minY = -0.109f;
    private float maxY = 0.109f;
    private bool isLiquidUp = false;
    private Color curColor = Color.white;
    public Transform liquid;
    public override void ActionDown(Vector3 mousePosition)
    {
        base.ActionDown(mousePosition);
        transform.SetParent(JungangJojulja._Instance.m_Camera.m_FloorObjects.transform);
    }
    public void FillUp()
    {
        // The check comes before the step, so the level can end up to 0.01 past maxY. Starting
        // from minY, about 22 calls reach the top.
        if (liquid.localPosition.y < maxY)
        {
            liquid.localPosition = new Vector3(liquid.localPosition.x, liquid.localPosition.y + 0.01f, liquid.localPosition.z);
        }
    }
    public void FillDown()
    {
        Vector3 pos = liquid.localPosition;
        if (liquid.localPosition.y > minY)
        {
            liquid.localPosition = new Vector3(pos.x, pos.y - 0.01f, pos.z);
        }

    }

    public void ChangeColor(Color color)
    {
        // Each call moves only Time.deltaTime * 5 of the way, so the target color is reached only
        // over repeated calls, such as those from a pouring loop.
        curColor = Color.Lerp(curColor, color, Time.deltaTime * 5);
        transform.Find("liquid").GetComponent<SpriteRenderer>().color = curColor;
    }

    public void DrinkCoffee()
    {
        isLiquidUp = false;
        FillDown();
    }
}
