/*
 * A coffee cup whose liquid transform moves along local y between minY 0.167 and maxY 0.218 in
 * steps of 0.01, always clamped to that range. When pressed, the cup is reparented under the
 * camera's floor objects.
 */
using UnityEngine;

public class VendingCoffeCup : BaneungMulchae {

    private Transform juice;
    bool isLiquidUp;
    public Transform liquid;
    float minY = 0.167f;
    float maxY = 0.218f;
    public override void ActionDown(Vector3 mousePosition)
    {
        base.ActionDown(mousePosition);

        transform.SetParent(JungangJojulja._Instance.m_Camera.m_FloorObjects.transform);
    }

    public void FillUp()
    {
        if(liquid.localPosition.y < maxY)
        {
            // Example: y = 0.215 becomes min(0.225, 0.218) = 0.218. At maxY or above, nothing
            // changes.
            liquid.localPosition = new Vector3(liquid.localPosition.x, Mathf.Min(liquid.localPosition.y + 0.01f, maxY), liquid.localPosition.z);
        }
    }

    public void FillDown()
    {
        Vector3 pos = liquid.localPosition;

        if (liquid.localPosition.y > minY)
        {
            // Example: y = 0.17 becomes max(0.16, 0.167) = 0.167. At minY or below, nothing
            // changes.
            liquid.localPosition = new Vector3(pos.x, Mathf.Max(pos.y - 0.01f, minY), pos.z);
        }
    }

    /// <summary>
    /// Each drink lowers the liquid by a single 0.01 step.
    /// </summary>
    public void DrinkCoffee()
    {
        isLiquidUp = false;
        FillDown();

    }
}
