/*
 * Lays out the eight tier tabs and the seven bars between them at startup by cloning a sample
 * button and bar, giving each tab its tier icon and a ShowTier action that SceneMercenaries later
 * uses to enable and highlight tabs.
 */
using UnityEngine;

public class MercenariesTiersTab : MonoBehaviour
{      
	public MercenariesButton bt_sample;
	public Transform bar_sample;
	private float step = 2.75f;
	
	private void Start()
	{
		for (int i = 0; i < 8; i++)
		{
			// The sample itself becomes the first tab, so it plus seven clones make eight.
			MercenariesButton bt = (i == 0) ? bt_sample : Instantiate(bt_sample);
			bt.transform.parent = bt_sample.transform.parent;
			// Tabs are centred on zero: with step 2.75, i = 0 sits at -9.625 and i = 7 at 9.625.
			bt.transform.localPosition = new Vector3(-3.5f * step + i*step, -0.002f, -0.001f);
			bt.GetComponent<tk2dSlicedSprite>().dimensions = new Vector2(66, 66);
			SpriteSplit split = new SpriteSplit();
			SpriteManager.findManagerByNameOrAdd("tiers").findSpriteAndMaskByName("tier_" + (i + 1), out split.rgb, out split.a);
			ALTEVEL.Utils.SetSplitSprite(bt.transform.GetChild(0).GetComponent<SpriteRenderer>(), split);
			switch (i)
			{
				case 0: bt.action = MercenariesButton.Action.ShowTier1; break;
				case 1: bt.action = MercenariesButton.Action.ShowTier2; break;
				case 2: bt.action = MercenariesButton.Action.ShowTier3; break;
				case 3: bt.action = MercenariesButton.Action.ShowTier4; break;
				case 4: bt.action = MercenariesButton.Action.ShowTier5; break;
				case 5: bt.action = MercenariesButton.Action.ShowTier6; break;
				case 6: bt.action = MercenariesButton.Action.ShowTier7; break;
				case 7: bt.action = MercenariesButton.Action.ShowTier8; break;					
			}
			if (i < 7)
			{
				Transform bar = (i == 0) ? bar_sample : Instantiate(bar_sample);
				bar.parent = bar_sample.parent;
				// Each bar sits midway between tabs i and i+1: for i = 0, -3 * 2.75 = -8.25,
				// halfway between -9.625 and -6.875.
				bar.localPosition = new Vector3(-3 * step + i*step, 0.03f, -0.002f);
			}
		}
	}
}
