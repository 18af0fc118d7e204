/*
 * Caches the components other scripts look up for a row with two columns. For each of the row's
 * first two children, it stores the column at child 1 of that child, and inside the column the
 * shadow at child 0 and the button at child 1. It also stores their sprite renderers,
 * BonusIndicator and ClickListner. SetReference fills the arrays and is called from Reset, which
 * Unity runs in the editor when the component is added or reset. The references are therefore
 * saved with the object instead of being searched for at runtime. The getters index these arrays
 * and accept only 0 or 1.
 */
using UnityEngine;

public class RowCache : MonoBehaviour
{
    public GameObject[] columns;
    public Transform[] columnTrans;
    public GameObject[] shadows;
    public GameObject[] buttons;
    public SpriteRenderer[] shadowSprite;
    public SpriteRenderer[] buttonSprite;
    public BonusIndicator[] bonusIndicator;
    public ClickListner[] clickListner;
    public BorderColorManager borderColorManager;

    void Reset()
    {
        SetReference();
    }

    public void SetReference()
    {
        // Arrays are recreated on each call, dropping any earlier references.
        columns = new GameObject[2];
        columnTrans = new Transform[2];
        shadows = new GameObject[2];
        buttons = new GameObject[2];
        shadowSprite = new SpriteRenderer[2];
        buttonSprite = new SpriteRenderer[2];
        bonusIndicator = new BonusIndicator[2];
        clickListner = new ClickListner[2];

        for (int i = 0; i < 2; i++)
        {
            // The column is child 1 of row child i; child 0 of that row child is not cached.
            Transform column = gameObject.transform.GetChild(i).GetChild(1);
            columns[i] = column.gameObject;
            columnTrans[i] = column;

            Transform shadow = columns[i].transform.GetChild(0);
            Transform button = columns[i].transform.GetChild(1);
            shadows[i] = shadow.gameObject;
            buttons[i] = button.gameObject;
            shadowSprite[i] = shadow.GetComponent<SpriteRenderer>();
            buttonSprite[i] = button.GetComponent<SpriteRenderer>();
            // BonusIndicator is read from the shadow, while ClickListner comes from the button.
            bonusIndicator[i] = shadow.GetComponent<BonusIndicator>();
            clickListner[i] = button.GetComponent<ClickListner>();
        }
    }

    public GameObject GetColumn(int index)
    {
        return columns[index];
    }

    public GameObject GetShadow(int index)
    {
        return shadows[index];
    }

    public SpriteRenderer GetShadowSprite(int index)
    {
        return shadowSprite[index];
    }

    public GameObject GetButton(int index)
    {
        return buttons[index];
    }

    public SpriteRenderer GetButtonSprite(int index)
    {
        return buttonSprite[index];
    }

    public BonusIndicator GetBonusIndicator(int index)
    {
        return bonusIndicator[index];
    }

    public ClickListner GetClickListner(int index)
    {
        return clickListner[index];
    }
}
