/*
 * Registers the first StartManager to wake as the shared Instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class StartManager : MonoBehaviour
{
    public static StartManager Instance;
    RectTransform rect;
    Vector2 pos;

	void Awake () {
	
		if (Instance == null)
			Instance = this;
	}
	
	void Start () {
	
		
	}
}
