/*
 * Shows a stick hit at a position. SetInitPosition places and activates the object with zero
 * rotation, fires the animator's hit trigger and schedules DeActiveAnim to hide it after 0.5 s.
 */
using UnityEngine;

public class StickManager : MonoBehaviour {

	public Animator animator;
	public static StickManager Instance;

	Vector3 rotationVector;
    public int t = 1;

	// Use this for initialization
	void Start () {
	
		if (Instance == null)
			Instance = this;
		rotationVector = new Vector3 (0, 0, 0);
    }
	
	public void SetInitPosition(Vector2 pos)
	{
		transform.position = pos;
        transform.localEulerAngles = rotationVector;
		gameObject.SetActive (true);
        
         animator.SetTrigger("hit");
        Invoke("DeActiveAnim", 0.5f);

	}

    public void DeActiveAnim()
    {
        gameObject.SetActive(false);
        // CancelInvoke also clears any other pending invokes on this component.
        CancelInvoke();
    }
}
