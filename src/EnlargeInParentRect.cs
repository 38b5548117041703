/*
 * On enable, zeroes size delta and anchored offset and resets scale, so the rect exactly fills its
 * anchor area.
 */
using UnityEngine;

public class EnlargeInParentRect : MonoBehaviour
{
    void OnEnable()
    {
        RectTransform rectMine = GetComponent<RectTransform>();
        rectMine.sizeDelta = new Vector2(0, 0);
        rectMine.localScale = Vector2.one;
        rectMine.anchoredPosition = Vector2.zero;
    }

    void Update()
    {

    }
}
