/*
 * When a cup snaps into this holder, it tells the linked CoffeeMachine that a cup is present and
 * which cup to fill.
 */
using UnityEngine;

public class CoffeeHolder : SnapperHolder {

    public CoffeeMachine Cm;
    protected override void SnapDelegate(Snapper go, bool withsound = true)
    {
        base.SnapDelegate(go, withsound);
        Cm.cupIsIn = true;
        Cm.CmCup = go.GetComponent<CoffeeMachineCup>();
    }
}
