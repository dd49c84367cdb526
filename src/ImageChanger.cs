using MoreGamers.Android;
using UnityEngine;

/// <summary>
/// Cycles the background texture of the more-games menus every few seconds
/// </summary>
public class ImageChanger : MonoBehaviour
{
	public Texture2D[] textures;
	public string folder = "Graphics/MoreGames";

	public float changePeriod = 5f;
	private float nextActionTime;
	private int current = -1;


	void Update()
	{
		if (Time.time > nextActionTime)
		{
			// Adding to the previous deadline keeps a fixed schedule. It starts at zero, so the
			// first frame swaps right away, and after a stall it swaps on each frame until it
			// catches up.
			nextActionTime += changePeriod;

			// increment counter
			if (++current >= textures.Length) current = 0;

			var menuList = Menu.Instance.gameObject.GetComponentsInChildren<MoreGamesImageMenu>();
			foreach(MoreGamesImageMenu menu in menuList)
			{
				menu.Background = textures[current];
				// The tapped state shows the same picture as the idle state.
				menu.BackgroundTap = menu.Background;
				menu.Init();
			}
		}
	}
}
