// Stands in for the rewarded-video ads service (AdsManager) and its video types.
// No ad network: it is never initialised and every ShowAd answers false.
using System;
using System.Collections.Generic;

// The kinds of rewarded video. Int constants rather than an enum: the game also passes
// the value to DBInput, which unboxes it with (int)value.
public static class RewardingVideoType
{
	public const int IAPShopFreeGems = 0;
}

public class AdsManager
{
	private static AdsManager instance;

	private readonly List<int> requestedTypes = new List<int>();

	public static AdsManager Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new AdsManager();
			}
			return instance;
		}
	}

	public bool IsInitialized
	{
		get { return false; }
	}

	// The RewardingVideoType of every ShowAd call, in order.
	public IList<int> RequestedTypes
	{
		get { return requestedTypes.AsReadOnly(); }
	}

	// No ad can be shown: onFinished is called at once with false (not watched).
	public void ShowAd(Action<bool> onFinished, int type)
	{
		requestedTypes.Add(type);
		if (onFinished != null)
		{
			onFinished(false);
		}
	}
}
