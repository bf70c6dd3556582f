/*
 * Stores itself in an instance field on Awake and exposes a static Log method.
 */
using UnityEngine;
using UnityEngine.UI;

public class VisualDebugger : MonoBehaviour
{
    VisualDebugger instance;
    static string LogText;

	void Awake ()
    {
        instance = this;
	}
	
	public static void Log (string msg)
	{
	}
}
