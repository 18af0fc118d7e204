/*
 * Holds references to pooled rows and hands them out in turn. GetRow and GetRowScript each step
 * their own counter through 20 slots. The button and shadow getters read columns of the row that
 * GetRow returned last, so GetRow must run first. HoldRefference rebuilds the lists from the
 * RowManager children of rowParent. For each of two columns, it records the image and object at
 * child 1 as the button and at child 0 as the shadow.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class ReferenceHolder : MonoBehaviour {

	public static ReferenceHolder Instance = null;
	public Transform rowParent;
	public List<GameObject> rows;
    public RowManager[] rowScript;
	
	public List<ColumnId> totalRow;

	int currentReferenceIndex;
    int currentReferenceRowManager;

	public static int clickedrow;
	
	void Awake()
	{
		if (Instance == null)
			Instance = this;
		currentReferenceIndex = 0;
        currentReferenceRowManager = 0;

        clickedrow = 0;

	}
	
	public Transform GetRow()
	{
		// Wraps after 20 whatever rows.Count is, so the list needs at least 20 entries.
		if (currentReferenceIndex >= 20)
			currentReferenceIndex = 0;
		// Post-increment returns slot n and leaves the counter at n + 1, which the getters below
		// read back as n.
		return rows[currentReferenceIndex++].transform;
	}

    public RowManager GetRowScript()
    {
        if (currentReferenceRowManager >= 20)
            currentReferenceRowManager = 0;
        return rowScript[currentReferenceRowManager++];
    }

	public bool IsActiveRow(int index)
	{
		return rows [index].activeSelf;
	}

	public GameObject GetClickedRow(int increment = 0)
	{
        // The increment is applied before wrapping. With clickedrow 19 and increment 2, the slot
        // is 21 % 20 = 1, and clickedrow becomes 2.
        clickedrow += increment;
        clickedrow %= 20;
		return rows[clickedrow++];
	}

	public Image GetButtonSprite(int index)
	{
		// GetRow must have run at least once; otherwise the index here is -1.
		return totalRow[currentReferenceIndex - 1].column[index].buttonImg;
	}

	public Image GetShadowSprite(int index)
	{
		return totalRow[currentReferenceIndex - 1].column[index].shadowImg;
	}


	public GameObject GetButtonObject(int index)
	{
		return totalRow[currentReferenceIndex - 1].column[index].buttonObject;
	}
	
	public GameObject GetShadowObject(int index)
	{
		return totalRow[currentReferenceIndex - 1].column[index].shadowObject;
	}

	public void HoldRefference()
	{
		// Both lists are cleared first, so repeated calls do not add duplicates.
		rows.Clear ();
		totalRow.Clear ();
		RowManager[] row = rowParent.GetComponentsInChildren<RowManager> ();
		
		for(int i = 0;i < row.Length;i++)
		{
			rows.Add(row[i].gameObject);
			totalRow.Add(new ColumnId());
			// Each row must have two column children, each with the shadow at child 0 and the
			// button at child 1.
			for(int j = 0;j < 2;j ++)
			{
				totalRow[i].column.Add(new ButtonAndShadowSprite());
				totalRow[i].column[j].buttonImg = row[i].transform.GetChild(j).GetChild(1).GetComponent<Image>();
				totalRow[i].column[j].buttonObject = row[i].transform.GetChild(j).GetChild(1).gameObject;
				totalRow[i].column[j].shadowObject = row[i].transform.GetChild(j).GetChild(0).gameObject;
				totalRow[i].column[j].shadowImg = row[i].transform.GetChild(j).GetChild(0).GetComponent<Image>();
			}
		}
	}
}
