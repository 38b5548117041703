/*
 * Pages a camera along one axis by dragging. While the button is held, pointer movement moves the
 * camera against the drag, clamped to the page range; on release it snaps to the current, previous
 * or next page. An animated snap runs a coroutine that eases the position and blocks dragging
 * through inTrans, then updates currentPage and raises del_OnChangePage. Each frame, tk2d UI input
 * is turned off while the camera is more than half the threshold away from the current page, so
 * buttons do not fire mid-swipe.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class AEScrollPager : MonoBehaviour
{
    /// <summary>
    /// True pages along x, false along y.
    /// </summary>
    public bool XorYAxis;
    public float origin;
    /// <summary>
    /// World-unit drag past the current page needed to change page; half of it gates UI input.
    /// </summary>
    public float movePageThreshold = 1.0f;

    public float pageSize;
    public bool pageSizeFitScreen;
    public int pageCount;
    public int currentPage;

    public voidInt del_OnChangePage;

    Transform trans;
    Camera cam;
    Vector2 lastPos;
    Vector2 unitsPerPixel;

    bool inTrans;

    void Awake()
    {
        trans = transform;
        cam = GetComponent<Camera>();
        // World-space extent of the full screen, used for fitting the page size and for the
        // pixel-to-unit scale.
        Vector3 screenWorldSize = cam.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 0)) - cam.ScreenToWorldPoint(Vector3.zero);
        if (pageSizeFitScreen)
            pageSize = (XorYAxis)?screenWorldSize.x:screenWorldSize.y;
        // World units per screen pixel, so the camera follows the pointer one to one.
        unitsPerPixel = new Vector2(screenWorldSize.x / Screen.width, screenWorldSize.y / Screen.height);
        trans.localPosition = getPositionByPage(currentPage);
    }
    void Update()
    {
        if (!inTrans)
        {
            if (Input.GetMouseButtonDown(0))
            {
                lastPos = Input.mousePosition;
            }
            else if (Input.GetMouseButton(0))
            {
                Vector2 p = Input.mousePosition;
                Vector2 delta = p - lastPos;
                lastPos = p;
                set_pos(delta);
            }
            else if (Input.GetMouseButtonUp(0))
            {
                int page = getPageByPosition(trans.localPosition);
                SetCurrentPage(page);
            }
        }
        toogle_active_input();
    }
    private void set_pos(Vector2 delta)
    {
        Vector3 pos = trans.localPosition;
        if (XorYAxis)
        {
            // The drag delta is subtracted so content follows the finger, and the result is
            // clamped; origin 0, pageSize 10 and 3 pages allow [0,20].
            pos.x = Mathf.Clamp(pos.x - delta.x * unitsPerPixel.x, origin, origin + pageSize * (pageCount - 1));
        }
        else
        {
            pos.y = Mathf.Clamp(pos.y - delta.y * unitsPerPixel.y, origin, origin + pageSize * (pageCount - 1));
        }
        trans.localPosition = pos;
    }
    private void toogle_active_input()
    {
        // Strict > and < leave the input state unchanged at exactly half the threshold.
        if (Vector3.Distance(getPositionByPage(currentPage), trans.localPosition) > movePageThreshold * 0.5f)
        {
            if (tk2dUIManager.Instance.InputEnabled)
                tk2dUIManager.Instance.InputEnabled = false;
        }
        else if (Vector3.Distance(getPositionByPage(currentPage), trans.localPosition) < movePageThreshold * 0.5f)
        {
            if (!tk2dUIManager.Instance.InputEnabled)
                tk2dUIManager.Instance.InputEnabled = true;
        }
    }
    private Vector3 getPositionByPage(int page)
    {
        if (XorYAxis)
        {
            Vector3 pos = trans.localPosition;
            pos.x = origin + page * pageSize;
            return pos;
        }
        else
        {
            Vector3 pos = trans.localPosition;
            pos.y = origin + page * pageSize;
            return pos;
        }
    }
    private int getPageByPosition(Vector3 pos)
    {
        float currentPagePos = origin + currentPage * pageSize;
        if (XorYAxis)
        {
            // A release moves at most one page; with threshold 1, pageSize 10 and currentPage 1,
            // x=12 gives page 2 and x=10.5 stays on page 1.
            if (pos.x - currentPagePos < -movePageThreshold)
            {
                return currentPage - 1;
            }
            else if (pos.x - currentPagePos > movePageThreshold)
            {
                return currentPage + 1;
            }
            else
            {
                return currentPage;
            }
        }
        else
        {
            if (pos.y - currentPagePos < -movePageThreshold)
            {
                return currentPage - 1;
            }
            else if (pos.y - currentPagePos > movePageThreshold)
            {
                return currentPage + 1;
            }
            else
            {
                return currentPage;
            }
        }
    }
    public void SetCurrentPage(int page, bool animated = true)
    {
        // Does nothing when already at the target, so the delegate is not raised.
        if (trans.localPosition != getPositionByPage(page))
        {
            if (animated)
            {
                inTrans = true;
                StartCoroutine(coGo(page));
            }
            else
            {
                trans.localPosition = getPositionByPage(page);
                currentPage = page;
				if(del_OnChangePage != null)
					del_OnChangePage(currentPage);
            }
        }
    }
    IEnumerator coGo(int page)
    {
        Vector3 current = trans.localPosition;
        Vector3 target = getPositionByPage(page);
        float step = 0.0f;
        // A full page takes about 1/1.75 s and shorter distances speed up; half a page gives speed
        // 3.5, and the speed is capped at 10.
        float speed = Mathf.Clamp(1.75f * (pageSize / Vector3.Distance(current, target)), 0, 10);
        // Clamp01 makes step reach exactly 1.0, so this comparison ends the loop.
        while (step != 1.0f)
        {
            step = Mathf.Clamp01(step + Time.deltaTime * speed);
            trans.localPosition = Vector3.Lerp(current, target, Mathf.SmoothStep(0, 1, step));
            // Advances one eased step per frame.
            yield return new WaitForEndOfFrame();
        }
        currentPage = page;
        inTrans = false;
		if(del_OnChangePage != null)
			del_OnChangePage(currentPage);
    }

    public delegate void voidInt(int i);
}
