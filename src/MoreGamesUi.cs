/*
 * Builds a clickable list of house ads. On Awake, MoreGamesUi makes one MoreGameUiItem per ad,
 * taking the live set when HouseAd is ready and the preloaded set otherwise. Each item shows its
 * ad texture and opens its link when clicked.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class MoreGameUiItem : MonoBehaviour, IPointerClickHandler
{
    [SerializeField] RawImage image;
    [SerializeField] string url;
	
    public void SetInfo(Texture2D texture2D, string url)
    {
        this.url = url;
        image.texture = texture2D;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        // A null or empty link makes the click do nothing.
        if (!string.IsNullOrEmpty(url))
        {
            Application.OpenURL(url);
        }
    }
}

public class MoreGamesUi : MonoBehaviour
{
    [SerializeField] Transform holder;
    [SerializeField] GameObject itemPrefab;

    void Awake()
    {
        // The list is built only here, so ads that finish loading later are not added.
        InitItems();
    }

    void InitItems()
    {
        // check if the house ads are initialized or not
        if (HouseAd.isReady)
        {
            for(int i = 0; i < HouseAd.GetTotalPerfectHouseAd(); i++)
            {
                var info = HouseAd.GetPerfectHouseAd(i);
                var file = info.GetPlatformBasedUrl();
                    CreateItem(info.texture, file);
            }
        }
        else
        {
            for(int i = 0; i < HouseAd.totalPerfectPreloadedHouseAd; i++)
            {
                var info = HouseAd.GetPreloadedPerfectHouseAd(i);
                var file = info.GetPlatformBasedUrl();
                    CreateItem(info.texture, file);
            }
        }
    }    

    void CreateItem (Texture2D texture, string url)
    { 
        GameObject go = Instantiate(itemPrefab);
        // SetParent keeps world scale by changing local scale, so the next line sets local scale
        // back to one.
        go.transform.SetParent(holder);
        go.transform.localScale = Vector3.one;
        // itemPrefab must carry a MoreGameUiItem component.
        MoreGameUiItem item = go.GetComponent<MoreGameUiItem>();
        item.SetInfo(texture, url);
    }
}
