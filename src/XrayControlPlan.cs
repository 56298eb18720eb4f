/*
 * Moves an x-ray panel along y and scrolls its texture to match. On each frame the position is
 * clamped to a vertical range and pinned to its starting x and z. Its local y is then passed with
 * four per-mode constants to HelperMethods.Remap, and the result becomes the texture's y offset.
 * xrayOn picks the child or adult constants, texture and maxY. Until xrayOn first runs, those four
 * constants are zero.
 */
using UnityEngine;


public class XrayControlPlan : BwhalsungMulchae {

    public float minY;
    public float maxY;
    private float initX;
    private Vector3 initPos;
    public GameObject xrayPlan;
    public Animation anim;
    public Texture adultTex, kidsTex;

    public float fromX, fromY;
    public float toX, toY;

    bool isChild;

    /// <summary>
    /// Per-mode constants for the Remap call; they are written only by xrayOn, and the public fromX
    /// to toY fields are not read here.
    /// </summary>
    float _fromX;
    float _fromY;
    float _toX;
    float _toY;

    void Start()
    {
        // LimitPosition copies x and z from this, so Start must run before the first Update.
        initPos = transform.position;
    }

    protected override void Update()
    {
        base.Update();
        transform.position = LimitPosition(transform.position);

        float texCoordY = HelperMethods.Remap(transform.localPosition.y, 
                                              _fromX,_fromY,_toX,_toY);


        // Goes through sharedMaterial, so the offset lands on whichever material the renderer
        // currently holds, including the instance that `.material` in xrayOn creates.
        xrayPlan.GetComponent<MeshRenderer>().sharedMaterial.SetTextureOffset("_MainTex", new Vector2(0, texCoordY));
    }

    public void xrayOff()
    {
        anim.Play("XrayOff");
    }

    public void xrayOn(bool isChild)
    {
        anim.Play("XrayOn");
        if (isChild)
        {
            this.isChild = true;
            _fromX = -2;
            _fromY = 0.75f;
            _toX = 0.06f;
            _toY = 12.79f;
            maxY = 11.2f;

            xrayPlan.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", kidsTex);
            xrayPlan.transform.localPosition = new Vector3(0.06f, xrayPlan.transform.localPosition.y, xrayPlan.transform.localPosition.z);
        }
        else
        {
            this.isChild = false;
            _fromX = -1.6f;
            _fromY = 0.75f;
            _toX = 0.09f;
            _toY = 0.518f;
            maxY = 12.3f;
            xrayPlan.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", adultTex);
            xrayPlan.transform.localPosition = new Vector3(0.02f, xrayPlan.transform.localPosition.y, xrayPlan.transform.localPosition.z);
        }
        JungangJojulja._Instance.m_Particles.CreateParticle(ParticleJongryu.XrayParticle, transform.position + new Vector3(0, 0, -5), 1);
        JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.Shutter);
    }

    /// <summary>
    /// Clamps y into [minY, maxY] and pins x and z to initPos. For example, with minY 0 and maxY
    /// 12.3, y = 15 becomes 12.3.
    /// </summary>
    public Vector3 LimitPosition(Vector3 pos)
    {
        if (pos.y < minY)
        {
            pos.y = minY;
        }
        if (pos.y > maxY)
        {
            pos.y = maxY;
        }
        pos.x = initPos.x;
        pos.z = initPos.z;

        return pos;
    }
}
