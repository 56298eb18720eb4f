/*
 * A water dispenser. Start writes "_worldY" = y + initialOffset − subtOffset into waterSprite's
 * property block. While isUsingWater is set, Update lowers that value by 0.005 every frame.
 * UseWaterCo beeps, waits 1 s, then sets the flag for 1 s with the lit sprite, a bubble particle
 * and sounds. EmitCup spawns a fresh cup in cupHolder and slides it down.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Waterpurifrier : MonoBehaviour {
    public GameObject cupObj;
    private Transform cupHolder;
    public Transform bubbleTrs;
    public SpriteRenderer waterSprite;
    public SpriteRenderer waterLitSprite;
    bool isUsingWater=false;
    /// <summary>
    /// Grows with each use and is never reset in this class, so every use keeps lowering "_worldY"
    /// from where the last one stopped.
    /// </summary>
    float subtOffset = 0;
    float initialOffset = 7;

    public void Start()
    {
        cupHolder = transform.Find("cupHolder");

        MaterialPropertyBlock block = new MaterialPropertyBlock();
        // The existing block is read first so that other per-renderer properties survive when the
        // block is written back.
        waterSprite.GetComponent<SpriteRenderer>().GetPropertyBlock(block);
        block.SetFloat("_worldY", transform.position.y + initialOffset - subtOffset);
        waterSprite.GetComponent<SpriteRenderer>().SetPropertyBlock(block);

    }

    public void EmitCup()
    {
        // cupHolder comes from Start, so cups can only be emitted after Start has run.
        GameObject cup = Instantiate(cupObj, cupHolder);
        cup.transform.localPosition = Vector3.zero;
        cup.transform.localScale = new Vector3(1.242205f, 1.242205f, 1.242205f);

        TweenPosition.Begin(cup, 0.3f, new Vector3(0, -0.5f, 0));
    }

    public void DoUseWaterCo()
    {
        StartCoroutine(UseWaterCo());
    }

    void Update()
    {
        if(isUsingWater)
        {
            // The step is per frame, not per second. One second of use at 60 fps subtracts 0.3,
            // while at 30 fps it subtracts 0.15.
            subtOffset += 0.005f;
            MaterialPropertyBlock block = new MaterialPropertyBlock();
            waterSprite.GetComponent<SpriteRenderer>().GetPropertyBlock(block);
            block.SetFloat("_worldY", transform.position.y + initialOffset - subtOffset);
            waterSprite.GetComponent<SpriteRenderer>().SetPropertyBlock(block);
        }

    }

    IEnumerator UseWaterCo()
    {
        JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.WaterpurifrierBeep);
        yield return new WaitForSeconds(1);
        JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.CoffeeMachine);

        // From here until the flag clears, Update lowers the water each frame; the whole sequence
        // lasts about 2 s.
        isUsingWater = true;
        waterLitSprite.enabled = true;
        JungangJojulja._Instance.m_Particles.CreateParticle(ParticleJongryu.BubbleParticle, bubbleTrs.position, 4);
        JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.Bubble);
        yield return new WaitForSeconds(1);
        isUsingWater = false;
        waterLitSprite.enabled = false;
        yield return null;
    }
}
