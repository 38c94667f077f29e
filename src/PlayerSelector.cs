/*
 * Re-reads "playerBike" every frame and sets GameControl.PlayerBike: 0 or a missing key gives
 * HarleyVRodRed, 1 HayabusaBike, 2 HarleyVRodDef, 3 HayabusaBikeBlue. Other values leave it
 * unchanged.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerSelector : MonoBehaviour
{
	public virtual void Update()
	{
		if (PlayerPrefs.GetInt("playerBike") == 0)
		{
			GameControl.PlayerBike = "HarleyVRodRed";
		}
		else
		{
			if (PlayerPrefs.GetInt("playerBike") == 1)
			{
				GameControl.PlayerBike = "HayabusaBike";
			}
			else
			{
				if (PlayerPrefs.GetInt("playerBike") == 2)
				{
					GameControl.PlayerBike = "HarleyVRodDef";
				}
				else
				{
					if (PlayerPrefs.GetInt("playerBike") == 3)
					{
						GameControl.PlayerBike = "HayabusaBikeBlue";
					}
				}
			}
		}
	}
}
