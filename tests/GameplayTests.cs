using System.Linq;
using UnityEngine;
using Xunit;

public class GameplayTests
{
    [Fact]
    public void TappingTheTargetScoresAndReusesTheRow()
    {
        Play.Start(1);
        Play.Do("wait 0.5");
        GameObject row = TilesManager.target.transform.parent.parent.parent.gameObject;
        Play.Do("tap target");
        Assert.Equal(1, ScoreManager.score);
        Assert.True(TilesManager.speed > 150);
        Assert.Contains("play one shot drum", Play.Log());
        Assert.Contains("trigger hit", Play.Log());
        Assert.NotEqual(row, TilesManager.target.transform.parent.parent.parent.gameObject);
        Play.Do("wait 1", "tap target", "tap target");
        Assert.Equal(3, ScoreManager.score);
        Assert.True(row.activeSelf);
        Assert.Equal(row.transform.position.y, ReferenceHolder.Instance.rows.Max(r => r.transform.position.y));
    }
}
