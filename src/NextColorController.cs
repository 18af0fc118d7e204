/*
 * Shows the next color on two UI images and moves on to the following ColorBank color whenever
 * CheckColor receives the current index.
 */
using UnityEngine;
using UnityEngine.UI;

public class NextColorController : MonoBehaviour {

	public static NextColorController Instance;
	public Image left, right;
    /// <summary>
    /// Starts at 1 and stays in the range 0 to 4 after each step.
    /// </summary>
    int index = 1;
    
	// Use this for initialization
	void Awake () {
	
		if(Instance == null)
			Instance = this;
	}

    void Start()
    {
        left.color = ColorBank.Instance.colors[index];
        right.color = ColorBank.Instance.colors[index];
    }

    void ChangeNextColor()
    {
        index = (index + 1);
        // Wraps into 0 to 4, so index 4 steps to 0: (4 + 1 + 5) % 5 = 0.
        index = (index + 5) % 5;
        left.color = ColorBank.Instance.colors[index];
        right.color = ColorBank.Instance.colors[index];
        index = (index + 5) % 5;
    }

    public void CheckColor(int k)
    {
        Debug.Log(k + " " + index);
        if (k == index)
            ChangeNextColor();
    }
}
