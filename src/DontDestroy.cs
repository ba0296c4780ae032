/*
 * The first DontDestroy to wake becomes the persistent holder. It runs JAwake on each listed
 * SingletonObject, then survives scene loads. Any later copy is destroyed at once, so its list is
 * never initialised.
 */
using UnityEngine;

public abstract class SingletonObject : MonoBehaviour
{
    public abstract void JAwake();
}

public class DontDestroy : MonoBehaviour
{
    static DontDestroy _instance = null;
    
    public static DontDestroy Instance
    {
        get
        {
            return _instance;
        }
    }

    public SingletonObject[] singletonObjects;
    
    private void Awake()
    {
        if(_instance == null)
        {
            _instance = this;
            foreach(var singletonObject in singletonObjects)
            {
                singletonObject.JAwake();
            }
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            DestroyImmediate(gameObject);
        }
    }
}
