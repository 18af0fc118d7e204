/*
 * Turns pointer presses on row buttons into game actions. Each frame a 2D raycast from the pointer
 * finds a collider, and its layer picks the button index in the RowManager two parents up. A tap
 * on the target button scores through RightClick. A tap on a bonus tile clears the screen through
 * PowerClick and plays the BonusManager burst. Outside the tutorial, any other tap moves the tiles
 * up, and ClickListner.dontDie instead makes every non-bonus tap score.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Serializable lets Unity show and save this group of images and objects as one inspector field.
/// </summary>
[System.Serializable]
public class ButtonAndShadowSprite
{
	public Image shadowImg;
	public GameObject shadowObject;
	public Image buttonImg;
	public GameObject buttonObject;
}
public class ButtonController : MonoBehaviour
{
    public static ButtonController Instance;
    public int soundIndex;
    GameObject obj;

    RaycastHit2D hit;
    int index;
    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
    }

    void Update()
    {
        // The ray starts at the pointer's world point and points down, so it hits the collider
        // under the pointer or the first one below it.
        hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), -Vector2.up);
        // Taps are ignored while a Notification is open.
        if (Input.GetMouseButtonDown(0) && hit.collider != null && !Notification.Notify.isOpened)
        {
            // Any tap during game over, and any tap on a layer 12 collider, is dropped here.
            if (GlobalData.isInGameOver || hit.collider.gameObject.layer == 12)
            {
                return;
            }

            // Colliders must sit two levels below a RowManager; without one the tap is dropped.
            RowManager rowManager = (hit.collider.transform.parent.parent).gameObject.GetComponent<RowManager>();

            if (rowManager == null)
            {
                return;
            }

            if (hit.collider.gameObject.layer == 10)
            {
                index = 0;
            }
            if (hit.collider.gameObject.layer == 11)
            {
                index = 1;
            }

            GameObject tappedButton = rowManager.rowCache.buttons[index];

            // A row that is already checked accepts only its bonus tile, and only until that bonus
            // has been used (hasPower).
            if (rowManager.rowChecked)
            {
                if (rowManager.rowCache.clickListner[index].cell.y != TilesManager.bonusTilesIdentifier)
                {
                    return;
                }
                if (rowManager.rowCache.clickListner[index].cell.y == TilesManager.bonusTilesIdentifier && rowManager.hasPower)
                {
                    return;
                }
            }

            // In the tutorial, the hit effect shows only for the target button.
            if (!Tutorial.isInTutorial || (Tutorial.isInTutorial && tappedButton == TilesManager.target))
            {
                HitManager.Instance.SetPosition(tappedButton.transform.position, 2);
            }

            if (ClickListner.dontDie)
            { //cheat mode
                if (rowManager.rowCache.GetClickListner(index).cell.y == TilesManager.bonusTilesIdentifier)
                {
                    PowerClick(rowManager.rowCache.GetColumn(index));

                    BonusManager.Instance.SetPosition(hit.collider.transform.position, rowManager.rowCache.GetClickListner(index).targetColor);
                }
                else
                {
                    RightClick(rowManager.rowCache.GetColumn(index), rowManager);
                }

            }
            else
            { // normal mode
                if (tappedButton == TilesManager.target)
                {
                    RightClick(rowManager.rowCache.GetColumn(index), rowManager);
                }
                else if (rowManager.rowCache.GetClickListner(index).cell.y == TilesManager.bonusTilesIdentifier)
                {
                    rowManager.hasPower = true;

                    PowerClick(rowManager.rowCache.GetColumn(index));

                    BonusManager.Instance.SetPosition(hit.collider.transform.position, rowManager.rowCache.GetClickListner(index).targetColor);
                }
                else
                {
					if (Tutorial.isInTutorial) {
						//wrong click should be disactivated on tutorial
						return;
					}
						// Outside the tutorial, a wrong tap calls MoveUp with 100.
						TilesManager.Instance.MoveUp(100f);
                }
            }
        }
    }
    
    void RightClick(GameObject obj, RowManager rowManager)
    {
        SoundManager.Instance.PlaySound(SoundManager.Instance.button[soundIndex]);
        ScoreManager.Instance.IncreaseScore();
        DifficultyManager.Instance.UpgradeSpeed();

        int colorIndex = 7;

        // The row is deactivated before ColorManager receives color index 7.
        TilesManager.Instance.DeActiveRow(obj, rowManager, false);
		ColorManager.Instance.SetStartColor(colorIndex);
    }

    void PowerClick(GameObject obj)
    {
        // PowerClick uses button sound 0 rather than soundIndex.
        SoundManager.Instance.PlaySound(SoundManager.Instance.button[0]);
        ScreenManager.Instance.ClearScreen();
    }

}
