/*
 * Serializable list of ButtonAndShadowSprite entries, one list for each column.
 */
using System.Collections.Generic;

[System.Serializable]
public class ColumnId
{
    public List<ButtonAndShadowSprite> column = new List<ButtonAndShadowSprite>();
}
