/*
 * Records its starting local position before base Start runs. Each press runs the base press
 * handling, opens the secret UI through JungangJojulja and plays a button click.
 */
using UnityEngine;

public class SecretButton : BaneungMulchae
{
    public int nextLevel;
    public string sceneName;
    public Vector3 nextCamPosition;
    Vector3 curCamPosition;
    public SceneData.StartCamPosition camStartPosition;

    protected override void Start()
    {
        curCamPosition = transform.localPosition;

        base.Start();
    }

    public override void ActionDown(Vector3 mousePosition)
    {
        base.ActionDown(mousePosition);

        JungangJojulja._Instance.SecretUIOpen();

        JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.ButtonClick);
    }
}
