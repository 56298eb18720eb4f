/*
 * Declares a SnapperHolder subtype that adds no members or overrides.
 */
using UnityEngine;

public class MicroWaveHolder : SnapperHolder {

}
