using System.Linq;
using InControl;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class NavigationTests : GameSession
	{
		// The button the highlight stands over, or null when it is hidden.
		static string Highlighted()
		{
			GameObject highlight = ButtonManager.Instance.highlightController.gameObject;
			if (!highlight.activeInHierarchy)
			{
				return null;
			}
			Vector3 at = highlight.transform.position;
			Assert.Equal(at, MenuNavManager.Instance.buttonHighlight.transform.position);
			return UnityEngine.Object.FindObjectsOfType<MenuNavButton>().Single(b => b.ButtonBounds.center == at).name;
		}

		// Attaching a pad lights the main menu's default button; directions move to the
		// neighbour by layout and no further than the last; the action activates the selected
		// button; the Apple TV remote flags do the same; detaching turns the highlight off, and with
		// no pad a window change leaves it hidden.
		[Fact]
		public void PadMovesHighlightByLayoutAndActivates()
		{
			Open();
			Assert.Null(Highlighted());

			Type("pad attach");
			Assert.Equal("Button_Singleplayer", Highlighted());
			string[] moves = { "up", "right", "down", "left", "up", "right" };
			string[] expected = { "Button_Singleplayer", "Button_Multiplayer", "Button_HostAGame", "EasyModeButton", "Button_Singleplayer", "Button_Multiplayer" };
			Assert.Equal(expected, moves.Select(m => { Type("pad " + m); return Highlighted(); }).ToArray());
			Assert.Contains("MULTI *** BUTTON *** ACTION: CLICK!", Type("pad action"));

			InputManager.IsAppleTVInput = true;
			InputManager.ActiveDevice.AppleTV_LeftButton = true;
			PlayerHost.Run(PlayerHost.SettleTime);
			Assert.Equal("Button_Singleplayer", Highlighted());
			InputManager.ActiveDevice.AppleTV_DownButton = true;
			PlayerHost.Run(PlayerHost.SettleTime);
			Assert.Equal("EasyModeButton", Highlighted());
			InputManager.ActiveDevice.AppleTV_Action1Button = true;
			PlayerHost.Run(PlayerHost.SettleTime);
			Assert.False(InputManager.ActiveDevice.AppleTV_Action1Button);
			InputManager.IsAppleTVInput = false;

			Type("pad detach");
			Assert.Null(Highlighted());
			Assert.Contains("[Player] no pad attached", Type("pad up"));
			Type("tap HostAGame");
			Assert.Null(Highlighted());
		}
	}
}
