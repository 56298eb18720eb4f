using UnityEngine;

public class VendingCoffeCup : BaneungMulchae {

    private Transform juice;
    bool isLiquidUp;
    public Transform liquid;
    /// <summary>
    /// Liquid height is kept in local y from 0.167 to 0.218, moving 0.01 per call.
    /// </summary>
    float minY = 0.167f;
    float maxY = 0.218f;
    public override void ActionDown(Vector3 mousePosition)
    {
        base.ActionDown(mousePosition);

        transform.SetParent(JungangJojulja._Instance.m_Camera.m_FloorObjects.transform);
    }

    public void FillUp()
    {
        // Limits are checked before each step, so the level can overshoot by up to 0.01. For
        // example, from 0.217 it goes to 0.227.
        if(liquid.localPosition.y < maxY)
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

    public void DrinkCoffee()
    {
        isLiquidUp = false;
        FillDown();

    }
}
