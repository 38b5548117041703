/*
 * A dropdown list widget built from a sliced-sprite background and TextMeshPro rows: folded, it
 * shows one row with the selected item, and unfolded, it shows one row per item. The Folded setter
 * drives all of this. It sets itemsCount, calls init to resize the background and collider, then
 * goes through SelectedIndex, whose setter fires the change delegate and calls
 * generate_text_meshes to add or remove rows and refresh their texts and colours. Mouse callbacks
 * on the collider pick the pressed row from the pointer position. Update folds the list on an
 * outside press and drags it vertically when scrolling is on.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

[ExecuteInEditMode]
public class AEDropDownList : MonoBehaviour
{
    public tk2dSlicedSprite background;
    public TextMeshPro itemSample;
    public Transform arrow;

    /// <summary>
    /// Total width and row height in pixels, margins included; init forces both values positive.
    /// </summary>
    public Vector2 size_pixels = new Vector2(8.0f, 2.0f);
    public Vector2 margins_pixels = new Vector2(1.0f, 1.0f);
    public Color color_normal = Color.white;
    public Color color_pressed = Color.yellow;
    public Color color_selected = Color.red;
    public bool localized = false;
    public bool scrollable = false;
    /// <summary>
    /// Dragging only happens when the item count is at least this value.
    /// </summary>
    public int scrollMinItemsCount = 100;
    public ALTEVEL.voidInt del_OnSelectedIndexChanged;

    [SerializeField]
    private int selectedIndex = 0;
    [SerializeField]
    private string[] items = new string[] { "placeholder" };
    [HideInInspector]
    [SerializeField]
    private List<TextMeshPro> textMeshes = new List<TextMeshPro>();

    private Vector2 itemSize;
    /// <summary>
    /// Equals 1 while folded and items.Length while unfolded, and sets the height of the background
    /// and collider.
    /// </summary>
    private int itemsCount = 1;

    private BoxCollider2D collider;

    /// <summary>
    /// The row last pressed; it is drawn in color_pressed and becomes the selection when the list
    /// folds.
    /// </summary>
    private int indexDown = 0;
    /// <summary>
    /// Pointer movement measured in the previous frame, so each drag step is applied one frame
    /// late.
    /// </summary>
    private Vector3 deltaPos = Vector3.zero;
    private bool focused = false;
    private bool downInside = false;

    private bool _folded = true;

    private Camera cam;

    private Vector3 iniPos;
    private Vector3 lastMousePos = Vector3.zero;
    private Vector3 onDownPos = Vector3.zero;

    void Reset()
    {
        init();
    }

    void Awake()
    {
        // Walks up the parents until a Camera is found; getSelectedItem needs it to map the
        // pointer into local space.
        for (Transform t = transform; cam == null && t != null; t = t.parent)
        {
            cam = t.GetComponent<Camera>();
        }
        if (cam == null)
        {
            ALTEVEL.Utils.print("Dropdownlist didn't find a parent camera!");
        }
        iniPos = transform.localPosition;
        init();
        generate_text_meshes();
    }

    void Update()
    {
        if (focused)
        {
            if (Input.GetMouseButtonDown(0))
            {
                // A press while the list is open that did not land on this collider closes the
                // list.
                if (!downInside && !Folded)
                    Folded = true;
                lastMousePos = Input.mousePosition;
                deltaPos = Vector3.zero;
            }
            else if (Input.GetMouseButton(0))
            {
                if (scrollable && items.Length >= scrollMinItemsCount)
                {
                    var localPos = transform.localPosition;
                    // Keeps the list between its start position and a lift of one open list's
                    // height minus one row; with row height 20 px, y margin 1 and 5 items, that is
                    // (20*4+2)=82 px.
                    localPos.y = Mathf.Clamp(localPos.y + deltaPos.y * R.pixelToUnitCoef, iniPos.y, iniPos.y + (itemSize.y * (itemsCount - 1) + margins_pixels.y * 2.0f) * R.pixelToUnitCoef);
                    transform.localPosition = localPos;
                    deltaPos = Input.mousePosition - lastMousePos;
                    lastMousePos = Input.mousePosition;
                }
            }
        }
    }
    void OnMouseDown()
    {
        if (!tk2dUIManager.Instance.InputEnabled)
            return;
        downInside = true;
        onDownPos = transform.localPosition;
        if (focused && !Folded)
        {
            // Restores the previously pressed row to its normal or selected colour before the new
            // row is highlighted.
            textMeshes[indexDown].color = (indexDown == selectedIndex) ? color_selected : color_normal;
            indexDown = getSelectedItem();
            textMeshes[indexDown].color = color_pressed;
        }
    }
    void OnMouseUp()
    {
        if (!tk2dUIManager.Instance.InputEnabled)
            return;
        downInside = false;
    }
    private bool DidScroll
    {
        get
        {
            // True once the list has moved more than one full row (size_pixels.y) since the press.
            return (Mathf.Abs(onDownPos.y - transform.localPosition.y) > size_pixels.y * R.pixelToUnitCoef);
        }
    }
    void OnMouseUpAsButton()
    {
        if (!tk2dUIManager.Instance.InputEnabled)
            return;
        // A click on the folded list opens it; on the open list, only a release on the same row
        // that was pressed, with no scroll, folds it and commits that row.
        if (Folded)
            Folded = false;
        else
        {
            int sel = getSelectedItem();
            if (sel == indexDown && !DidScroll)
                Folded = true;
        }
    }
    private void init()
    {
        if (collider == null)
        {
            collider = gameObject.GetComponent<Collider2D>() as BoxCollider2D;
        }
        size_pixels.x = Mathf.Abs(size_pixels.x);
        size_pixels.y = Mathf.Abs(size_pixels.y);
        margins_pixels.x = Mathf.Abs(margins_pixels.x);
        margins_pixels.y = Mathf.Abs(margins_pixels.y);
        // Row content area, e.g. size (200,22) with margins (2,1) gives (196,20).
        itemSize = new Vector2(size_pixels.x - margins_pixels.x * 2.0f, size_pixels.y - margins_pixels.y * 2.0f);
        // Height is rows times row height plus top and bottom margins, e.g. 5 rows of 20 with
        // margin 1 gives 102.
        background.dimensions = new Vector2(size_pixels.x, itemSize.y * itemsCount + margins_pixels.y * 2.0f);
        // The offset of minus half the height makes the collider hang downward from the pivot,
        // which sits at the top edge.
        collider.offset = new Vector2(0, -0.5f * (itemSize.y * itemsCount + margins_pixels.y * 2.0f)) * R.pixelToUnitCoef;
        collider.size = new Vector2(size_pixels.x - margins_pixels.x * 2.0f, itemSize.y * itemsCount) * R.pixelToUnitCoef;
        // Row 0 is left-aligned at minus half the row width and centred vertically in the first
        // row.
        itemSample.transform.localPosition = new Vector3(R.pixelToUnitCoef * -(0.5f * itemSize.x), R.pixelToUnitCoef * -(margins_pixels.y + 0.5f * itemSize.y), 0.0f);
        itemSample.color = color_normal;
        itemSample.text = items[0];
        if (arrow != null)
            arrow.localPosition = new Vector3(R.pixelToUnitCoef * (0.5f * itemSize.x - margins_pixels.y - 10), R.pixelToUnitCoef * -(margins_pixels.y + 0.5f * itemSize.y), -0.001f);
    }
    private void generate_text_meshes()
    {
        init();
        // The first row reuses itemSample; row i is placed with its centre at -(margin + (i + 0.5)
        // * row height).
        while (itemsCount > textMeshes.Count)
        {
            TextMeshPro tm = (textMeshes.Count == 0) ? itemSample : Instantiate(itemSample);
            tm.transform.parent = transform;
            tm.transform.localPosition = new Vector3(R.pixelToUnitCoef * -(0.5f * itemSize.x), R.pixelToUnitCoef * -(margins_pixels.y + (textMeshes.Count + 0.5f) * itemSize.y), 0.0f);
            textMeshes.Add(tm);
        }
        while (itemsCount < textMeshes.Count)
        {
            TextMeshPro tm = textMeshes[textMeshes.Count - 1];
            // Destroy cannot run outside play mode, so the editor uses DestroyImmediate.
            if (Application.isPlaying)
                Destroy(tm.gameObject);
            else
                DestroyImmediate(tm.gameObject);
            textMeshes.RemoveAt(textMeshes.Count - 1);
        }
        for (int i = 0; i < textMeshes.Count; i++)
        {
            // While folded, every row shows the selected item but only row 0 is rendered; when
            // localized, items are treated as string ids.
            textMeshes[i].text = localized ? LocalLang.findTextWithStringId(items[Folded ? selectedIndex : i]) : items[Folded ? selectedIndex : i];
            if (i != 0)
            {
                textMeshes[i].GetComponent<Renderer>().enabled = !Folded;
            }
            textMeshes[i].color = (Folded) ? color_normal : (i == selectedIndex) ? color_selected : color_normal;
        }
        if (arrow != null)
            arrow.eulerAngles = new Vector3(0.0f, 0.0f, (itemsCount > 1) ? 180 : 90);
    }
    private int getSelectedItem()
    {
        // Distance of the pointer below the pivot divided by the per-item height, clamped to a
        // valid index; a collider 100 units tall with 5 items and a pointer at y -45 gives
        // floor(45/20)=2.
        return Mathf.Clamp(Mathf.FloorToInt(Mathf.Abs(transform.InverseTransformPoint(cam.ScreenToWorldPoint(Input.mousePosition)).y) / (collider.size.y / items.Length)), 0, items.Length - 1);
    }

    public void SetItems(string[] items, int selected = 0)
    {
        // Null or empty input keeps the old items, but the selection is still replaced; the
        // SelectedIndex getter clamps it.
        if (items != null && items.Length > 0)
            this.items = items;
        this.selectedIndex = selected;
        generate_text_meshes();
    }


    public int SelectedIndex
    {
        get
        {
            return Mathf.Clamp(selectedIndex, 0, items.Length - 1);
        }
        set
        {
            // Out-of-range values are clamped, the delegate fires only on a real change, and the
            // rows are always rebuilt.
            int val = Mathf.Clamp(value, 0, items.Length - 1);
            int pre = selectedIndex;
            selectedIndex = val;
            if (del_OnSelectedIndexChanged != null && pre != val)
                del_OnSelectedIndexChanged(val);
            generate_text_meshes();
        }
    }
    public string SelectedValue
    {
        get
        {
            return items[selectedIndex];
        }
    }

    /// <summary>
    /// itemsCount must change before init so sizes are right, and SelectedIndex must be set after
    /// so row generation sees the new count; folding commits indexDown and returns to iniPos.
    /// </summary>
    bool Folded
    {
        get
        {
            return _folded;
        }
        set
        {
            _folded = value;
            focused = !_folded;
            if (_folded)
            {
                itemsCount = 1;
                init();
                SelectedIndex = indexDown;
                transform.localPosition = iniPos;
            }
            else
            {
                itemsCount = items.Length;
                init();
                // Unfolding marks the current selection as pressed, so an immediate release keeps
                // it.
                indexDown = selectedIndex;
                SelectedIndex = indexDown;
            }
        }
    }
}
