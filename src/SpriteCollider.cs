using UnityEngine;

public class SpriteCollider
{
    // Returns true if the spriteRenderers bounds overlap
    public static bool IsCollided(SpriteRenderer sr1, SpriteRenderer sr2)
    {
        return sr1.bounds.Intersects(sr2.bounds);
    }

    // Returns true if sr2's center is within sr1's bounds.
    // Equivalent to sr1 completely overlapping sr2's center.
    public static bool IsContains(SpriteRenderer sr1, SpriteRenderer sr2)
    {
        // Only sr2's center point is tested, so sr2 may still extend past sr1's edges.
        return sr1.bounds.Contains(sr2.bounds.center);
    }

    //Returns true if the circle1 overlapping the circle2
    public static bool IsCircleOverlappedFully(SpriteRenderer spriteRenderer1, SpriteRenderer spriteRenderer2)
    {
        // Treats each sprite's bounds width as a diameter and takes the difference of the two
        // radii, so height is ignored. Widths 4 and 2 give 1, so centers up to 1 apart count as
        // fully overlapped.
        float radiusDifference = Mathf.Abs(spriteRenderer1.bounds.size.x - spriteRenderer2.bounds.size.x) / 2;
        float distance = Mathf.Sqrt(Mathf.Pow((spriteRenderer1.bounds.center.x - spriteRenderer2.bounds.center.x), 2) + Mathf.Pow((spriteRenderer1.bounds.center.y - spriteRenderer2.bounds.center.y), 2));

        if (radiusDifference >= distance)
            return true;
        else
            return false;
    }

    //Returns true if the both circles in collision (For exact only)
    public static bool IsCircleInCollision(SpriteRenderer spriteRenderer1, SpriteRenderer spriteRenderer2)
    {
        // Sum of the two radii from bounds widths. The comparison is strict, so circles that only
        // touch do not count: widths 2 and 2 at distance 2 give false.
        float totalRadius = Mathf.Abs(spriteRenderer1.bounds.size.x + spriteRenderer2.bounds.size.x) / 2;
        float distance = Mathf.Sqrt(Mathf.Pow((spriteRenderer2.bounds.center.x - spriteRenderer1.bounds.center.x), 2) + Mathf.Pow((spriteRenderer2.bounds.center.y - spriteRenderer1.bounds.center.y), 2));

        if (totalRadius > distance)
            return true;
        else
            return false;
    }

    //Returns true if the both squares in collision (For exact only)
    public static bool IsBoxInCollision(SpriteRenderer spriteRenderer1, SpriteRenderer spriteRenderer2)
    {
        // Comparing doubled center distance with the summed sizes avoids halving the sizes.
        // Strict, so touching edges do not count, and z is ignored.
        return (Mathf.Abs(spriteRenderer1.bounds.center.x-spriteRenderer2.bounds.center.x)*2<(spriteRenderer2.bounds.size.x + spriteRenderer1.bounds.size.x))
                        && (Mathf.Abs(spriteRenderer1.bounds.center.y-spriteRenderer2.bounds.center.y)*2<(spriteRenderer2.bounds.size.y +spriteRenderer1.bounds.size.y));
    }
}
