using System.Collections;
using UnityEngine;

/// <summary>
/// The elevator rig (on JungangJojulja) and the elevator doors of the levels (SceneData.elevaTor).
/// A press on the upper half of a door rides one floor up, on the lower half one floor down.
/// </summary>
public class Elevator : BaneungMulchae
{
    /// <summary>
    /// The door of the current level, linked when the level is reached by elevator.
    /// </summary>
    public Elevator curElevatorDoor;

    /// <summary>
    /// On the rig: true while a ride runs.
    /// </summary>
    public bool isAimIng;

    /// <summary>
    /// Objects dropped in the elevator ride under this.
    /// </summary>
    public Transform rigHolder;

    public override void ActionDown(Vector3 mousePosition)
    {
        base.ActionDown(mousePosition);
        Elevator rig = JungangJojulja._Instance.Elevator;
        bool isUp = Camera.main.ScreenToWorldPoint(mousePosition).y > GetComponent<Collider2D>().bounds.center.y;
        int next = JungangJojulja._Instance.sceneJojulja.currentLevelNum + (isUp ? 1 : -1);
        string[] names = System.Enum.GetNames(typeof(SceneList));
        if (!rig.isAimIng && next >= 0 && next < names.Length)
            rig.StartCoroutine(rig.Ride(names[next], isUp));
    }

    /// <summary>
    /// The rig moves one floor with the camera (SceneJojulja's two seconds), its riders with it.
    /// </summary>
    IEnumerator Ride(string levelName, bool isUp)
    {
        isAimIng = true;
        JungangJojulja._Instance.sceneJojulja.MoveNextLevelElevator(levelName, isUp);
        TweenPosition.Begin(gameObject, 2f, transform.localPosition + Vector3.up * (isUp ? 10 : -10)).method = UITweener.Method.EaseInOut;
        yield return new WaitForSeconds(2f);
        isAimIng = false;
    }
}
