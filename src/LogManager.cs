/*
 * Keeps a single LogManager alive across scene loads and passes exception and error messages, with
 * stack traces, to VLog.DroidLog.
 */
using UnityEngine;

public class LogManager : MonoBehaviour {
    public static LogManager instance = null;
    public int a;

    void Awake() {
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            // A later copy destroys its own object, keeping the first.
            Destroy(gameObject);
        }
        DontDestroyOnLoad(gameObject);
        Application.RegisterLogCallback(HandleLog);

    }
    // Use this for initialization
    void Start () {


    }
    public void HandleLog(string condition, string stackTrace, LogType type)
    {
        // Other log types are dropped.
        if(type==LogType.Exception || type == LogType.Error)
        {
            AssemblyCSharp.VLog.DroidLog(condition, stackTrace);
        }
    }
}
