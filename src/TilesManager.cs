using UnityEngine;

/// <summary>
/// Lays the rows out, lets them fall at speed, reuses them above the others and keeps the target:
/// the button to tap next.
/// </summary>
public class TilesManager : MonoBehaviour
{
    public static TilesManager Instance;
    public static GameObject target;
    public static int bonusTilesIdentifier = 2;
    public static int maxColumnSize = 2;
    /// <summary>
    /// Canvas pixels per second; a world unit is 100 pixels.
    /// </summary>
    public static float speed;

    public float startSpeed = 150f;
    public float firstRowY = 1f;
    public float rowHeight = 2f;
    public int rowsPerColor = 6;
    public int bonusChance = 8;

    Transform topRow;
    int rowNumber;
    int currentColor;
    int targetColor;

    void Awake()
    {
        if (Instance == null)
            Instance = this;
    }

    void Start()
    {
        speed = startSpeed;
        ClickListner.invalidClick = false;
        for (int i = 0; i < 20; i++)
        {
            RowManager row = ReferenceHolder.Instance.GetRowScript();
            row.transform.position = new Vector2(row.transform.position.x, firstRowY + i * rowHeight);
            SetUpRow(row);
        }
        SetTarget();
    }

    void Update()
    {
        foreach (RowManager row in ReferenceHolder.Instance.rowScript)
        {
            row.transform.position += Vector3.down * (speed / 100f * Time.deltaTime);
        }
        // Faded rows, and rows that cheat mode let fall below the screen, come back on top.
        foreach (RowManager row in ReferenceHolder.Instance.rowScript)
        {
            if (!row.gameObject.activeSelf || (ClickListner.dontDie && row.transform.position.y < -5f - rowHeight / 2))
            {
                if (ScreenManager.Instance.onScreenRows.Contains(row.gameObject))
                    ScreenManager.Instance.Delete(row.gameObject);
                row.StopEffect();
                row.transform.position = new Vector2(row.transform.position.x, topRow.position.y + rowHeight);
                SetUpRow(row);
            }
        }
        SetTarget();
    }

    /// <summary>
    /// One button in the current colour is the row's target, the other gets another colour and
    /// now and then is a bonus tile. Every few rows the colour moves on and the row shows its border.
    /// </summary>
    void SetUpRow(RowManager row)
    {
        int colorCount = ColorBank.Instance.colors.Length;
        bool colorChange = rowNumber > 0 && rowNumber % rowsPerColor == 0;
        if (colorChange)
            currentColor = (currentColor + 1) % colorCount;

        int targetIndex = Random.Range(0, maxColumnSize);
        int otherColor = (currentColor + Random.Range(1, colorCount)) % colorCount;
        bool bonus = rowNumber > 0 && Random.Range(0, bonusChance) == 0;
        for (int i = 0; i < maxColumnSize; i++)
        {
            int color = i == targetIndex ? currentColor : otherColor;
            ClickListner listner = row.rowCache.GetClickListner(i);
            listner.cell = new Vector2(rowNumber, i == targetIndex ? 0 : (bonus ? bonusTilesIdentifier : 1));
            listner.targetColor = color;
            row.rowCache.GetButtonSprite(i).color = ColorBank.Instance.colors[color];
            row.rowCache.GetShadowSprite(i).color = ColorBank.Instance.blipColors[color];
            row.rowCache.GetBonusIndicator(i).StopBlipBlip();
            if (i != targetIndex && bonus)
                row.rowCache.GetBonusIndicator(i).DoBlipBlip();
        }
        row.targetColor = currentColor;
        row.borderColorManager.gameObject.SetActive(colorChange);
        if (colorChange)
            row.borderColorManager.ChangeColor(currentColor);

        topRow = row.transform;
        rowNumber++;
    }

    /// <summary>
    /// The target is the target button of the lowest row not yet checked.
    /// </summary>
    void SetTarget()
    {
        RowManager lowest = null;
        foreach (RowManager row in ReferenceHolder.Instance.rowScript)
        {
            if (row.gameObject.activeSelf && !row.rowChecked && (lowest == null || row.transform.position.y < lowest.transform.position.y))
                lowest = row;
        }
        if (lowest == null)
            return;

        int index = lowest.rowCache.GetClickListner(0).cell.y == 0 ? 0 : 1;
        target = lowest.rowCache.GetButton(index);
        ClickListner.targetCell = lowest.rowCache.GetClickListner(index).cell;
        if (lowest.targetColor != targetColor)
        {
            targetColor = lowest.targetColor;
            NextColorController.Instance.CheckColor(targetColor);
        }
    }

    /// <summary>
    /// A miss: the rows move up so the missed target shows, and the game ends.
    /// </summary>
    public void MoveUp(float amount)
    {
        if (ClickListner.invalidClick)
            return;
        foreach (RowManager row in ReferenceHolder.Instance.rowScript)
        {
            row.transform.position += Vector3.up * (amount / 100f);
        }
        ScreenManager.Instance.ToMuchDown();
    }

    /// <summary>
    /// With no rowManager, obj is the row itself (the screen is cleared); else obj is the tapped
    /// column, which the drum stick hits. The row's bonus blink stops, so its fade can end, and a
    /// border shown and not yet sent sends its colour change now. A row tapped as it comes in, before
    /// RowManager inserted it, is not deleted from the screen either.
    /// </summary>
    public void DeActiveRow(GameObject obj, RowManager rowManager, bool power)
    {
        if (rowManager == null)
            rowManager = obj.GetComponent<RowManager>();
        else
            AnimationManager.Instance.SetStick(obj.transform.position, rowManager.targetColor);

        for (int i = 0; i < maxColumnSize; i++)
            rowManager.rowCache.GetBonusIndicator(i).StopBlipBlip();
        BorderColorManager border = rowManager.borderColorManager;
        if (border.gameObject.activeSelf && !border.alreadySend)
        {
            border.alreadySend = true;
            BottomColorController.Instance.ChangeBottomColor(border.targetColor, border.gameObject);
        }
        rowManager.StartEffect(power);
        if (ScreenManager.Instance.onScreenRows.Contains(rowManager.gameObject))
            ScreenManager.Instance.Delete(rowManager.gameObject);
        SetTarget();
    }
}
