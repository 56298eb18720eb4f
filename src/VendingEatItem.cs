/*
 * A mountable item that carries EatedSprite and adds no behaviour of its own.
 */
using UnityEngine;

public class VendingEatItem : ArmsUpMount {
    public Sprite EatedSprite;
}
