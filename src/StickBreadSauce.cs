/*
 * Marks an object as a sauce for StickBread, which reads only its butter flag.
 */
using UnityEngine;

public class StickBreadSauce : MonoBehaviour
{

    public bool choco;
    public bool butter;
}
