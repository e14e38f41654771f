using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests {

	[Fact]
	public void RidingFollowsTheOnScreenButtons () {
		Scene.Load("Green Lands 1");
		PlayerPrefs.SetInt("ControlLayout", 1);
		GameObject bike = Scene.Bike();
		PortableController controls = Scene.Add<PortableController>("Controls");
		controls.normal = Scene.Objects(4);
		controls.reversed = Scene.Objects(4);
		Scene.Run(0.1f);
		Assert.False(controls.reversed[3].active);
		Assert.True(controls.normal[3].active);

		controls.Gas(1);
		Scene.Run(0.2f);
		Assert.True(Scene.Body("Rear").angularVelocity > 0);
		Assert.Equal(0, Scene.Body("Front").angularVelocity);
		Assert.True(bike.GetComponent<AudioSource>().pitch > 1.1f);

		controls.Break(-1);
		Scene.Run(0.1f);
		Assert.True(Scene.Body("Rear").angularVelocity < 0);
		Assert.True(Scene.Body("Front").angularVelocity < 0);

		controls.Gas(0);
		controls.Tilt(1);
		Scene.Run(1f);
		Assert.True(bike.GetComponent<Rigidbody2D>().angularVelocity < 0);
		Assert.Equal(1f, bike.GetComponent<AudioSource>().pitch, 0.05f);
		Assert.True(PlayerPrefs.GetFloat("TimePlayed") >= 1);
	}
}
