/*
 * Stores marker placement settings as public fields: a marker counter, a start local position, a
 * fixed gap size, a random gap range and two height flags. Getters and setters exist only for the
 * counter and the two height flags.
 */
using UnityEngine;

public class IRDSPlaceMarkers : MonoBehaviour
{
    public int lastMarker = 0;

    public Vector3 startLocalPosition = Vector3.zero;
    public float gapSize = 0f;
    public float randomGapSizeMin = 0f;
    public float randomGapSizeMax = 0f;
    public bool staticHeight = false;
    public bool randomHeight = false;

    public int GetLastMarker()
    {
        return lastMarker;
    }

    public void SetLastMarker(int marker)
    {
        lastMarker = marker;
    }

    public bool GetStaticHeight()
    {
        return staticHeight;
    }

    public void SetStaticHeight(bool StaticHeight)
    {
        staticHeight = StaticHeight;
    }

    public bool GetRandomHeight()
    {
        return randomHeight;
    }

    public void SetRandomHeight(bool RandomHeight)
    {
        randomHeight = RandomHeight;
    }
}
