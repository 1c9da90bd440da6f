/*
 * Creates an EventSystem with a StandaloneInputModule forced active at startup when no EventSystem
 * exists yet.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class EventSystemChecker : MonoBehaviour
{
	private void Awake()
	{
        if (FindObjectOfType<EventSystem>() == null)
		{
			var esys = new GameObject("EventSystem");
			esys.AddComponent<EventSystem>();
			esys.AddComponent<StandaloneInputModule>().forceModuleActive = true;
		}
	}
}
