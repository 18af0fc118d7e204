/*
 * Shows a hit effect at a position. It takes an inactive effect from a recycler pool seeded with
 * one copy, lifts it one unit up, zeroes its scale, activates it and starts its animation.
 */
using UnityEngine;

public class HitManager : MonoBehaviour {

	public static HitManager Instance;
	public GameObject parent;
	public GameObject prefab;
	public ObjectRecycler objRecycler;

	// Use this for initialization
	void Start () {
	
		if (Instance == null)
			Instance = this;
		objRecycler = new ObjectRecycler(parent, prefab, 1);
	}

	public void SetPosition(Vector2 pos, int colorIndex)
	{
		GameObject g = objRecycler.Get;
        pos.y += 1;
		g.transform.position = pos;
		// ZoomIn only grows while the current scale is below 0.3, so without this reset a recycled
		// effect would keep its old size and never zoom.
		g.transform.localScale = Vector2.zero;
		g.SetActive (true);
		
		g.GetComponent<HitEffect> ().StartEffect (colorIndex);
	}
}
