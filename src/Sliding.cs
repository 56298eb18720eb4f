/*
 * Spawns a new SlidingPrefab copy at the local origin of slidingStartHolder and links it back to
 * this Sliding so it can report its finish.
 */
using UnityEngine;

public class Sliding : BaneungMulchae
{
    public GameObject SlidingPrefab;

    public Transform slidingStartHolder;

    public Pool Pool;

    public void GenerateSlidingHolder()
    {
        GameObject slidingHolder = Instantiate(SlidingPrefab, slidingStartHolder);
        slidingHolder.transform.localPosition = Vector3.zero;
        slidingHolder.GetComponent<SlidingSnapper>().sliding = this;
    }
}
