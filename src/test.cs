/*
 * A small test of virtual dispatch: Start makes a base instance and calls its method, which logs
 * only "a", whereas a ChildClass instance would log "a" then "b".
 */
using UnityEngine;

public class test : MonoBehaviour
{
    // Use this for initialization
    public void Start()
    {
        VirtualMethodInClass baseInstance = new VirtualMethodInClass();
        baseInstance.VirtualMethod();
    }
}

class VirtualMethodInClass
{
    public virtual void VirtualMethod()
    {
        Debug.Log("a");
    }
}

class ChildClass : VirtualMethodInClass
{
    public override void VirtualMethod()
    {
        base.VirtualMethod();

        Debug.Log("b");
    }
}
