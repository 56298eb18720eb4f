/*
 * A SnapperHolder subtype that adds no members of its own.
 */
using UnityEngine;

public class StoveHolder : SnapperHolder {

}
