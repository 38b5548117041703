/*
 * Shared helpers: time in milliseconds, alpha fades of sprites and TextMeshPro texts, item icon
 * lookup, return to the map scene, placeholder replacement and logging. Fade keeps one private
 * Fader component per target to run its coroutine. It stops any running fade before it starts
 * another or sets the alpha at once.
 */
using System.Collections;
using UnityEngine;
using Saga.Common;

namespace ALTEVEL
{
	public static class Utils
	{
		// Milliseconds since 1970 (UTC).
		public static long Miliseconds
		{
			get { return System.DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(); }
		}

		// Fades the alpha of the target's sprites and texts (and its children's when recursive) in or out.
		public static void Fade(Transform target, bool fadeIn, float time, float delay, bool recursive)
		{
			Fader fader = target.GetComponent<Fader>();
			if (!fader)
			{
				fader = target.gameObject.AddComponent<Fader>();
			}
			fader.StopAllCoroutines();
			// A zero time and delay, or an inactive object that cannot run coroutines, gets the
			// final alpha at once.
			if ((time <= 0f && delay <= 0f) || !target.gameObject.activeInHierarchy)
			{
				Fader.SetAlpha(target, fadeIn ? 1f : 0f, recursive);
			}
			else
			{
				fader.StartCoroutine(Fader.coFade(target, fadeIn, time, delay, recursive));
			}
		}

		private class Fader : MonoBehaviour
		{
			internal static IEnumerator coFade(Transform target, bool fadeIn, float time, float delay, bool recursive)
			{
				if (delay > 0f)
				{
					yield return new WaitForSeconds(delay);
				}
				// Alpha follows t / time each frame; for example, time 2 and t 0.5 give 0.25 when
				// fading in and 0.75 when fading out. The last SetAlpha then sets the end value
				// exactly.
				for (float t = 0f; t < time; t += Time.deltaTime)
				{
					SetAlpha(target, fadeIn ? t / time : 1f - t / time, recursive);
					yield return null;
				}
				SetAlpha(target, fadeIn ? 1f : 0f, recursive);
			}

			internal static void SetAlpha(Transform target, float alpha, bool recursive)
			{
				// Without recursive only the target's own renderer is used; GetComponent gives
				// null when there is none, so each entry is checked.
				foreach (SpriteRenderer r in recursive ? target.GetComponentsInChildren<SpriteRenderer>() : new SpriteRenderer[] { target.GetComponent<SpriteRenderer>() })
				{
					if (r)
					{
						r.color = new Color(r.color.r, r.color.g, r.color.b, alpha);
					}
				}
				foreach (TMPro.TextMeshPro r in recursive ? target.GetComponentsInChildren<TMPro.TextMeshPro>() : new TMPro.TextMeshPro[] { target.GetComponent<TMPro.TextMeshPro>() })
				{
					if (r)
					{
						r.color = new Color(r.color.r, r.color.g, r.color.b, alpha);
					}
				}
			}
		}

		// Item icons are kept in one sprite manager per item type ("icons_unit", "icons_currency"...).
		public static SpriteSplit GetSpriteIconByItemType(string icon, RewardItemType type)
		{
			SpriteSplit split = new SpriteSplit();
			// For example, type Unit gives the manager icons_unit; the sprites that are found are
			// written into split.rgb and split.a.
			SpriteManager.findManagerByNameOrAdd("icons_" + type.ToString().ToLower()).findSpriteAndMaskByName(icon, out split.rgb, out split.a);
			return split;
		}

		// The chambers are entered from the map: leaving one goes back to it.
		public static void LoadLastLevel()
		{
			Application.LoadLevel(SceneIDs.Map);
		}

		// Puts values[i] in place of "{i}".
		public static string ReplaceStrings(string text, object[] values)
		{
			if (text == null)
			{
				return null;
			}
			for (int i = 0; i < values.Length; i++)
			{
				// Placeholders are replaced in index order; for example, "{0} of {1}" with 3 and 5
				// gives "3 of 5".
				text = text.Replace("{" + i + "}", values[i].ToString());
			}
			return text;
		}

		public static void SetSplitSprite(SpriteRenderer renderer, SpriteSplit split)
		{
			renderer.sprite = split.rgb;
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}

		public static void printFormat(string format, params object[] args)
		{
			Debug.LogFormat(format, args);
		}
	}
}
