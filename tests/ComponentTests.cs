/*
 * Drives game components through the stub engine and checks what they leave behind. Each test
 * starts from Engine.Reset or a level loaded by Host.Start, wires the fields a component needs,
 * and advances time with Engine.Frame, Engine.Run or Host.Do before asserting. Input queued by Tap
 * or SetAxis is cleared after each frame, so it is set just before the frame meant to see it.
 */
using UnityEngine;
using Xunit;

public class ControlTests
{
	/// <summary>An inactive object with a Rigidbody, as a prefab stands.</summary>
	public static GameObject Prefab(string name)
	{
		GameObject prefab = new GameObject(name);
		prefab.AddComponent<Rigidbody>();
		prefab.SetActive(false);
		return prefab;
	}

	[Fact]
	public void ShootingFiresWithForceSpendsABulletAndChecks()
	{
		LevelTests.Play();
		Camera.main.GetComponent<SmoothMouseLook>().enabled = false;
		Shooting shooting = new GameObject("Shooter").AddComponent<Shooting>();
		shooting.button = GameObject.Find("shoot-button").GetComponent<GUITexture>();
		shooting.rocketPrefab = Prefab("Rocket");
		shooting.barrelEnd = shooting.transform;
		shooting.gun = GameObject.Find("gun");
		Host.Do("wait 0.1");
		Host.Do("tap shoot-button");
		Assert.True(Shooting.TempBool);
		// The stub's AddForce adds force/60 to a mass-1 body's velocity in one frame. So a z speed
		// between 333 and 334 fits a push of about 20000.
		Assert.InRange(GameObject.Find("Rocket(Clone)").GetComponent<Rigidbody>().velocity.z, 333, 334);
		Assert.Equal(5, GameManager.instance.btscount);
		Assert.Equal(5, GameManager.bulletcount);
	}

	[Fact]
	public void SmoothMouseLook111HandsTheCameraToSmoothMouseLook()
	{
		Host.Start("Level1");
		SmoothMouseLook look = Camera.main.GetComponent<SmoothMouseLook>();
		look.enabled = false;
		SmoothMouseLook111 start = Camera.main.gameObject.AddComponent<SmoothMouseLook111>();
		Engine.Frame();
		Assert.True(look.enabled);
		Assert.False(start.enabled);
	}

	[Fact]
	public void Fire1LaunchesTheRocketForwardAndUp()
	{
		Engine.Reset();
		rotate launcher = new GameObject("Launcher").AddComponent<rotate>();
		launcher.rocketPrefab = Prefab("Rocket");
		launcher.barrelEnd = launcher.transform;
		Engine.Frame();
		Input.Tap(10, 10);
		Engine.Frame();
		Vector3 v = GameObject.Find("Rocket(Clone)").GetComponent<Rigidbody>().velocity;
		// A push of 2000 forward and 500 up, divided by 60 for one frame at mass 1, gives these
		// speeds of about 33.33 and 8.33.
		Assert.Equal(2000 / 60f, v.z, 2);
		Assert.Equal(500 / 60f, v.y, 2);
	}

	[Fact]
	public void AClickOnTestingSpawnsASpherePushedUpAndForward()
	{
		Engine.Reset();
		GameObject eye = new GameObject("Main Camera");
		eye.tag = "MainCamera";
		eye.AddComponent<Camera>();
		GameObject target = new GameObject("Target");
		target.transform.position = new Vector3(0, 0, 5);
		target.AddComponent<Collider>();
		target.AddComponent<testing>();
		Engine.Frame();
		// A tap at the centre makes ScreenPointToRay's local direction (0, 0, 1). From the camera
		// at the origin, the ray runs along z and meets Target's 0.5 radius at z = 4.5.
		Input.Tap(Screen.width / 2, Screen.height / 2);
		Engine.Frame();
		GameObject sphere = GameObject.Find("Sphere");
		Assert.Equal(5, sphere.GetComponent<Rigidbody>().velocity.y, 3);
		Assert.Equal(5, sphere.GetComponent<Rigidbody>().velocity.z, 3);
		Assert.InRange(sphere.transform.position.z, -5, -4.9f);
	}

	[Fact]
	public void TheKeyboardAxesTurnTestASecondLateWithinLimits()
	{
		Engine.Reset();
		Transform turned = new GameObject("Turned").AddComponent<test>().transform;
		for (int frame = 0; frame < 120; frame++)
		{
			// Axes are cleared after each frame, so both are set again on every pass. Vertical is
			// held only over the last 30 of the 120 frames.
			Input.SetAxis("Horizontal", 1);
			Input.SetAxis("Vertical", frame < 90 ? 0 : 1);
			Engine.Frame();
			if (frame == 59) Assert.Equal(0, turned.eulerAngles.x);
		}
		Assert.Equal(30, turned.eulerAngles.x, 2);
		Assert.Equal(10, turned.eulerAngles.y, 1);
	}

	[Fact]
	public void CameraangleKeepsThePitchWithinSevenDegrees()
	{
		Engine.Reset();
		cameraangle pitch = new GameObject("Pitch").AddComponent<cameraangle>();
		Engine.Frame();
		Input.SetAxis("Mouse Y", 10);
		Engine.Frame();
		// A Mouse Y of 10 would overshoot, so the pitch holds at the limit of 7. The -1 that
		// follows brings it down by 2, to 5.
		Assert.Equal(7, pitch.rotationY);
		Input.SetAxis("Mouse Y", -1);
		Engine.Frame();
		Assert.Equal(5, pitch.rotationY);
	}
}

public class SpawnerTests
{
	static Transform Spot() { return new GameObject("Spot").transform; }
	static GameObject Prefab(string name) { return ControlTests.Prefab(name); }

	[Fact]
	public void SpawnersSpawnAtTheirRatesAndTheirCopiesVanishAfterTheirDelays()
	{
		Engine.Reset();
		birdinstanciate flocks = new GameObject("Flocks").AddComponent<birdinstanciate>();
		flocks.set1 = Prefab("Set1");
		flocks.set2 = Prefab("Set2");
		flocks.set3 = Prefab("Set3");
		flocks.set4 = Prefab("Set4");
		flocks.barrelEnd = flocks.canpos = flocks.redpos = flocks.greenpos = Spot();
		birdrelease birds = new GameObject("Birds").AddComponent<birdrelease>();
		birds.rocketPrefab = Prefab("Bird");
		birds.barrelEnd = Spot();
		carmoveinstan cars = new GameObject("Cars").AddComponent<carmoveinstan>();
		cars.rocketPrefab = Prefab("Car");
		cars.barrelEnd = Spot();
		// The runs add up. Cars first show between frames 125 and 135, and a bird shows by frame
		// 205. Set4 appears between frames 370 and 380 while Set1 is not yet out, and Set1 appears
		// by frame 510. The runs after that test how long each copy lasts.
		Engine.Run(125 / 60f);
		Assert.False(GameObject.Find("Car(Clone)"));
		Engine.Run(10 / 60f);
		GameObject car = GameObject.Find("Car(Clone)");
		Assert.True(car);
		Engine.Run(70 / 60f);
		GameObject bird = GameObject.Find("Bird(Clone)");
		Assert.True(bird);
		Engine.Run(165 / 60f);
		Assert.False(GameObject.Find("Set4(Clone)"));
		Engine.Run(10 / 60f);
		Assert.True(GameObject.Find("Set4(Clone)"));
		Assert.False(GameObject.Find("Set1(Clone)"));
		Engine.Run(130 / 60f);
		GameObject set1 = GameObject.Find("Set1(Clone)");
		Assert.True(set1);
		Engine.Run(3);
		Assert.False(bird);
		Engine.Run(5);
		Assert.True(GameObject.Find("Set2(Clone)") && GameObject.Find("Set3(Clone)"));
		Engine.Run(2);
		Assert.False(set1);
		Assert.True(car);
		Engine.Run(10);
		Assert.False(car);
	}

	[Fact]
	public void EffectsRemoveThemselvesOrTheirCubeAndPlayTheirAnimation()
	{
		Engine.Reset();
		GameObject effect = new GameObject("Effect");
		effect.AddComponent<destroy>();
		addforce pusher = new GameObject("Pusher").AddComponent<addforce>();
		pusher.cube1 = GameObject.CreatePrimitive(PrimitiveType.Cube);
		GameObject bird = new GameObject("Bird");
		bird.AddComponent<Animation>();
		bird.AddComponent<flyanim>();
		// Two frames in, the cube's collider is off and the bird plays BirdFly. A tenth of a
		// second later the cube is destroyed.
		Engine.Run(2 / 60f);
		Assert.False(pusher.cube1.GetComponent<Collider>().enabled);
		Assert.True(bird.GetComponent<Animation>().IsPlaying("BirdFly"));
		Engine.Run(0.1f);
		Assert.False(pusher.cube1);
		// The effect must still exist after about 1.43 s in all (2/60 + 0.1 + 1.3) and be gone by
		// about 1.53 s. No exception text may be printed meanwhile.
		Assert.DoesNotContain("Exception", ResultTests.Printed(() => Engine.Run(1.3f)));
		Assert.True(effect);
		Engine.Run(0.1f);
		Assert.False(effect);
	}

	[Fact]
	public void DontDestroySurvivesALevelLoad()
	{
		Host.Start("MainMenu");
		GameObject kept = new GameObject("Kept"), lost = new GameObject("Lost");
		kept.AddComponent<DontDestroy>();
		Host.Do("load ThemeSelection");
		Assert.True(kept);
		Assert.False(lost);
	}
}

public class TweenSampleTests
{
	[Fact]
	public void MoveSampleGoesTwoUnitsOnXAndBackOnALoop()
	{
		Engine.Reset();
		Transform moved = new GameObject("Moved").AddComponent<MoveSample>().transform;
		// The extra 1/60 adds one frame. On the pingPong loop, x then reaches 2, returns to 0 a
		// second later, and stands at 1 half a second after that.
		Engine.Run(1.1f + 1 / 60f);
		Assert.Equal(2, moved.position.x, 2);
		Engine.Run(1);
		Assert.Equal(0, moved.position.x, 2);
		Engine.Run(0.5f);
		Assert.Equal(1, moved.position.x, 2);
	}

	[Fact]
	public void RotateSampleTurnsAQuarterOnXAndBack()
	{
		Engine.Reset();
		Transform turned = new GameObject("Turned").AddComponent<RotateSample>().transform;
		Engine.Run(1.4f + 1 / 60f);
		// A quarter turn is 0.25 × 360 = 90 degrees about x. By the stub's quaternion product,
		// that takes forward (0, 0, 1) to (0, -1, 0). A second later forward is back at (0, 0, 1).
		Assert.Equal(-1, turned.forward.y, 2);
		Engine.Run(1);
		Assert.Equal(1, turned.forward.z, 2);
	}

	[Fact]
	public void SampleInfoShowsItsTextAndItsButtonOpensTheSite()
	{
		Engine.Reset();
		new GameObject("Info").AddComponent<SampleInfo>();
		Engine.Frame();
		Assert.Equal(3, GUILayout.drawn.Count);
		Assert.DoesNotContain("Opening", ResultTests.Printed(Engine.Frame));
		// The button stands right of the second label, on the third line from the top.
		Input.Tap(800, Screen.height - 50);
		Assert.Contains("Opening http://itween.pixelplacement.com", ResultTests.Printed(Engine.Frame));
	}
}

public class WaterTests
{
	[Fact]
	public void SpecularLightingGivesTheWaterTheLightsDirectionEachFrame()
	{
		Engine.Reset();
		GameObject water = new GameObject("Water");
		WaterBase waterBase = water.AddComponent<WaterBase>();
		waterBase.sharedMaterial = new Material();
		SpecularLighting lighting = water.AddComponent<SpecularLighting>();
		lighting.specularLight = new GameObject("Sun").transform;
		Engine.Frame();
		// With no rotation the light's forward is (0, 0, 1). After turning 90 degrees about y it
		// is (1, 0, 0), and each frame the material's _WorldLightDir follows it.
		Assert.Equal(1, waterBase.sharedMaterial.GetVector("_WorldLightDir").z, 3);
		lighting.specularLight.eulerAngles = new Vector3(0, 90, 0);
		Engine.Frame();
		Assert.Equal(1, waterBase.sharedMaterial.GetVector("_WorldLightDir").x, 3);
	}

	[Fact]
	public void WaterTileHandsEachRenderingCameraToReflectionAndWaterBase()
	{
		Engine.Reset();
		GameObject eye = new GameObject("Main Camera");
		eye.tag = "MainCamera";
		Camera camera = eye.AddComponent<Camera>();
		GameObject water = new GameObject("Water");
		PlanarReflection reflection = water.AddComponent<PlanarReflection>();
		WaterBase waterBase = water.AddComponent<WaterBase>();
		GameObject tile = new GameObject("Tile");
		tile.transform.parent = water.transform;
		tile.AddComponent<WaterTile>();
		GameObject lone = new GameObject("Lone");
		PlanarReflection ownReflection = lone.AddComponent<PlanarReflection>();
		lone.AddComponent<WaterTile>();
		// One frame is enough. The child Tile hands the main camera to the PlanarReflection and
		// WaterBase on its parent Water, while Lone's own PlanarReflection gets Lone's transform.
		Engine.Frame();
		Assert.Same(tile.transform, reflection.tile);
		Assert.Same(camera, reflection.renderingCamera);
		Assert.Same(tile.transform, waterBase.tile);
		Assert.Same(camera, waterBase.renderingCamera);
		Assert.Same(lone.transform, ownReflection.tile);
	}
}
