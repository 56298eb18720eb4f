/*
 * A draggable toy held to a horizontal track. After every base Update, x is clamped to minX..maxX,
 * y is pinned to its starting height and z is fixed at -5.49.
 */
using UnityEngine;

public class TrailToy : BwhalsungMulchae
{

    public float minX;
    public float maxX;

    private float initY;


    // Use this for initialization
    void Start()
    {
        // The y recorded here becomes the only height the toy can have.
        initY = this.transform.position.y;
    }

    // Update is called once per frame
    protected override void Update()
    {
        base.Update();
      
        this.transform.position = LimitPosition(this.transform.position);
    }

    public Vector3 LimitPosition(Vector3 pos)
    {
        if (pos.x < minX) pos.x = minX;
        if (pos.x > maxX) pos.x = maxX;

        pos.y = initY;
        pos.z = -5.49f;

        return pos;
    }
}
