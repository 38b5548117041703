/*
 * Draws a number as a row of spawned Images, one per character. sprites[0] to sprites[9] are the
 * digits and sprites[10] is the decimal point.
 */
using UnityEngine;
using UnityEngine.UI;


public class UIText : UISpawner
{
	public Sprite[] sprites;
	public Color color = Color.white;
	string lastStringValue;

	public string text;

	void Awake()
	{
		setValue(text);
	}

	public void setValue(string value)
	{
		// An unchanged string skips the clear and respawn.
		if(value == lastStringValue)
			return;
		
		clear();

		for (int i = 0; i < value.Length; i++)
		{
			char c = value[i];
			if (c == '.')
			{
				Image image = spawn<Image>(true);
				image.color = this.color;
				image.sprite = this.sprites[10];
				continue;
			}

			// Characters other than digits and '.' are skipped. Note that ':' also gives 10 here.
			int index = c - '0';
			if (index >= 0 && index <= 10)
			{
				Image image = spawn<Image>(true);
				image.color = this.color;
				image.sprite = this.sprites[index];
			}
		}

		lastStringValue = value;
	}

	public void setValue(float value)
	{
		// The "F" format with invariant culture gives two decimals and a '.' separator, so 3.5f
		// becomes "3.50".
		setValue(value.ToString("F", System.Globalization.CultureInfo.InvariantCulture));
	}

	public void setValue(int value)
	{
		setValue(value.ToString());
	}
}
