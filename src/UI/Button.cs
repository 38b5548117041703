/*
 * Awake hooks the object's tk2dUIItem, if it has one, so that a click reaches the virtual OnClick
 * only while Active is true; a subclass that overrides Awake must call base.Awake or its clicks
 * are never wired.
 */
using UnityEngine;

namespace ALTEVEL
{
	// A tk2d button: a click on the object's tk2dUIItem reaches OnClick while the button is active.
	public class Button : MonoBehaviour
	{
		public GameObject highlight;

		protected Transform trans;

		private bool active = true;

		public bool Active
		{
			get { return active; }
			set
			{
				active = value;
				foreach (SpriteRenderer r in GetComponentsInChildren<SpriteRenderer>())
				{
					// Inactive buttons tint every child sprite half grey; sprites added later keep
					// their colour until Active is set again.
					r.color = value ? Color.white : new Color(0.5f, 0.5f, 0.5f, 1f);
				}
			}
		}

		public bool Highlighted
		{
			get { return highlight && highlight.activeSelf; }
			set
			{
				if (highlight)
				{
					highlight.SetActive(value);
				}
			}
		}

		protected virtual void Awake()
		{
			trans = transform;
			tk2dUIItem uiItem = GetComponent<tk2dUIItem>();
			if (uiItem)
			{
				uiItem.OnClick += delegate
				{
					if (active)
					{
						OnClick();
					}
				};
			}
		}

		protected virtual void OnClick()
		{
		}
	}
}
