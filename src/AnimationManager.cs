/*
 * Places recycled stick objects from two pools beside a given point, choosing the pool by which
 * side of x = 0 the point lies on. Start fills the static Instance (the first one wins) and builds
 * both recyclers, so SetStick works only after Start has run.
 */
using UnityEngine;
using UnityEngine.UI;

public class AnimationManager : MonoBehaviour
{
    public static AnimationManager Instance;

    public GameObject parent;
    public GameObject prefab1;
    public GameObject prefab2;

    ObjectRecycler objRecycler1;
    ObjectRecycler objRecycler2;

    void Start()
    {
        if (Instance == null)
        {
            Instance = this;
        }

        objRecycler1 = new ObjectRecycler(parent, prefab1, 1);
        objRecycler2 = new ObjectRecycler(parent, prefab2, 1);
    }

    public void SetStick(Vector2 pos, int colorIndex)
    {
        // Both sides lift the point by 1.1 and push it outward, so (-2, 0) becomes (-2.9, 1.1)
        // while (2, 0) becomes (2.7, 1.1).
        pos.y += 1.1f;
        if (pos.x < 0)
        {
            pos.x -= 0.9f;

            GameObject go = objRecycler2.Get;
            go.transform.localScale = Vector3.one;
            go.GetComponent<StickManager>().SetInitPosition(pos);
        }
        else
        {
            pos.x += 0.7f;

            GameObject go = objRecycler1.Get;
            go.transform.localScale = Vector3.one;
            go.GetComponent<StickManager>().SetInitPosition(pos);
        }
    }
}
