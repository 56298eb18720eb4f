/*
 * A mountable item with empty virtual DoCook and FinishCook hooks for subclasses to override.
 */
using UnityEngine;

public class StoveObject : ArmsUpMount
{

    public virtual void DoCook()
    { }

    public virtual void FinishCook()
    { }
}
