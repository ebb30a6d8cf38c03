using UnityEngine;
using Xunit;

public class MainMenuTests
{
	[Fact]
	public void PlayAsksForVehicleSelection ()
	{
		Scene.New (0);
		mainmenu menu = Scene.MainCamera ().AddComponent<mainmenu> ();
		GameObject play = Scene.Box ("play", new Vector3 (0, 0, 10));
		Host.Frame ();
		Scene.Click (play);
		Assert.Equal (1, Application.levelAsked);
	}
}
