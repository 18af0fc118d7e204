/*
 * Restores a view's rows to their starting look. For ten rows at the odd child positions 1, 3 up
 * to 19, it activates the row. For each of the row's first three children, it sets scale to
 * PV.V_1_1_1, the first grandchild's image to white at reduced alpha and the second to opaque
 * white.
 */
using UnityEngine;
using UnityEngine.UI;

public class ResetManager : MonoBehaviour
{
    public static void Reset(GameObject view)
    {
        for (int i = 0; i < 10; i++)
        {
            // Row i sits at child 2i + 1, so i = 0 gives child 1 and i = 9 gives child 19. The
            // view therefore needs at least 20 children.
            view.transform.GetChild(2 * i + 1).gameObject.SetActive(true);
            view.transform.GetChild(2 * i + 1).GetChild(0).localScale = PV.V_1_1_1;
            // Child 0 of each column gets white at alpha 0.5764706, while child 1 gets fully
            // opaque white.
            view.transform.GetChild(2 * i + 1).GetChild(0).GetChild(0).GetComponent<Image>().color = new Color(Color.white.r, Color.white.g, Color.white.b, 0.5764706f);
            view.transform.GetChild(2 * i + 1).GetChild(0).GetChild(1).GetComponent<Image>().color = new Color(Color.white.r, Color.white.g, Color.white.b, 1);

            // Same reset for the second column of the row.
            view.transform.GetChild(2 * i + 1).GetChild(1).localScale = PV.V_1_1_1;
            view.transform.GetChild(2 * i + 1).GetChild(1).GetChild(0).GetComponent<Image>().color = new Color(Color.white.r, Color.white.g, Color.white.b, 0.5764706f);
            view.transform.GetChild(2 * i + 1).GetChild(1).GetChild(1).GetComponent<Image>().color = new Color(Color.white.r, Color.white.g, Color.white.b, 1);

            // Same reset for the third column of the row.
            view.transform.GetChild(2 * i + 1).GetChild(2).localScale = PV.V_1_1_1;
            view.transform.GetChild(2 * i + 1).GetChild(2).GetChild(0).GetComponent<Image>().color = new Color(Color.white.r, Color.white.g, Color.white.b, 0.5764706f);
            view.transform.GetChild(2 * i + 1).GetChild(2).GetChild(1).GetComponent<Image>().color = new Color(Color.white.r, Color.white.g, Color.white.b, 1);
        }
    }
}
