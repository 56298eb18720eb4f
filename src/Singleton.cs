/*
 * Instance points at the most recently enabled T and becomes null when any instance is disabled,
 * so it is null whenever none is enabled.
 */
using UnityEngine;

public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    static T _instance;

    #region Unity messages
    protected void OnEnable()
    {
        _instance = this as T;
    }


    protected void OnDisable()
    {
        _instance = null;
    }
    #endregion

    #region Custom Methods

    public static T Instance
    {
        get {  return _instance; }
    }
    #endregion
}
