/*
 * Checks world objects: isolating objects on layer 12 for their own camera, ball-hit switches and
 * their side effects, collider setup at start, and the mesh generator. Each switch is built
 * inactive and given its on and off state renderers before it wakes. The tests then drive it with
 * hitByBall messages or direct calls.
 */
using UnityEngine;
using Xunit;

public class WorldTests : Scene {
	private static MonsterSwitch switchOf<T>() where T : MonsterSwitch {
		GameObject go = make("switch", 0, 0);
		go.active = false;
		T s = add<T>(go);
		s.onState = state(go);
		s.offState = state(go);
		go.active = true;
		return s;
	}

	private static GameObject mainCamera() {
		// Placed at 3,4 so that copying its pose can be told apart from the origin.
		GameObject eye = make("Main Camera", 3, 4);
		eye.tag = "MainCamera";
		add<Camera>(eye);
		return eye;
	}

	[Fact]
	public void isolationShowsObjectsOnLayer12ThroughACameraAtTheMainPoseAndResets() {
		GameObject eye = mainCamera();
		GameObject iso = make("_IsolationCamera", 0, 0);
		iso.active = false;
		IsolationCamera isolation = add<IsolationCamera>(iso);
		isolation.isolationCamera = add<Camera>(iso);
		Renderer backdrop = state(iso);
		iso.active = true;
		GameObject monster = make("monster", 0, 0);
		monster.layer = 5;
		Renderer skin = state(monster);
		Engine.Frame();
		// Until something is isolated, both the isolation camera and its backdrop stay off.
		Assert.False(isolation.isolationCamera.enabled || backdrop.enabled);
		// The null entry is passed on purpose; the monster's child still moves to layer 12.
		IsolationCamera.IsolateGroup(new[] { monster, null });
		Assert.Equal(12, skin.gameObject.layer);
		Assert.True(isolation.isolationCamera.enabled && backdrop.enabled);
		// Turning isolation on moves the isolation camera to the main camera's position.
		Assert.Equal(eye.transform.position, iso.transform.position);
		IsolationCamera.ResetIsolation();
		// Resetting puts the child back on its own earlier layer, 5, and empties the bin.
		Assert.Equal(5, skin.gameObject.layer);
		Assert.False(isolation.isolationCamera.enabled || backdrop.enabled);
		Assert.Equal(0, isolation.isolationBin.length);
		IsolationCamera.IsolateGameObject(monster);
		Assert.Equal(12, skin.gameObject.layer);
		IsolationCamera.ResetIsolation();
		// Activation alone turns the camera on, with nothing isolated.
		IsolationCamera.ActivateIsolation();
		Assert.True(isolation.isolationCamera.enabled);
	}

	[Fact]
	public void isolationMakesItsOwnCameraWhenTheSceneHasNone() {
		GameObject eye = mainCamera();
		GameObject monster = make("monster", 0, 0);
		Renderer skin = state(monster);
		IsolationCamera.IsolateGameObject(monster);
		Engine.Frame();
		// With no isolation object in the scene, isolating makes one with its own camera.
		Camera isolation = IsolationCamera.isoCamera().isolationCamera;
		Assert.Equal(12, skin.gameObject.layer);
		Assert.True(isolation.enabled);
		// 1 << 12 is 4096, so the camera sees only layer 12.
		Assert.Equal(1 << 12, isolation.cullingMask);
		Assert.Equal(eye.transform.position, isolation.transform.position);
	}

	[Fact]
	public void switchFlipsOnEachHitAndANonToggleOnlyOnce() {
		MonsterSwitch s = switchOf<MonsterSwitch>();
		s.activated = false;
		Engine.Frame();
		Assert.True(s.offState.enabled && !s.onState.enabled);
		s.gameObject.SendMessage("hitByBall", new ContactPoint());
		Assert.True(s.activated && s.onState.enabled && !s.offState.enabled);
		s.gameObject.SendMessage("hitByBall", new ContactPoint());
		Assert.False(s.activated);
		s.isToggle = false;
		s.gameObject.SendMessage("hitByBall", new ContactPoint());
		s.gameObject.SendMessage("hitByBall", new ContactPoint());
		// Trace: two toggle hits leave it off; as a non-toggle, the first hit turns it on and the
		// second changes nothing.
		Assert.True(s.activated);
	}

	[Fact]
	public void messageSwitchTellsItsTargetsFirst() {
		SendMessageSwitch s = switchOf<SendMessageSwitch>() as SendMessageSwitch;
		Probe target = add<Probe>(new GameObject("door"));
		target.watched = s;
		s.targets = new[] { target.gameObject, null };
		Engine.Frame();
		s.gameObject.SendMessage("hitByBall", new ContactPoint());
		s.gameObject.SendMessage("hitByBall", new ContactPoint());
		// The switch starts on, as the test does not set it. Each target hears its message while
		// the flag still holds the old value, and the null target is skipped.
		Assert.Equal(new[] { "off, switch was True", "on, switch was False" }, target.heard);
	}

	[Fact]
	public void animationSwitchStartsPausesAndResumesAndReportsTheHiddenSwitch() {
		ToggleAnimationSwitch s = switchOf<ToggleAnimationSwitch>() as ToggleAnimationSwitch;
		Animation anim = add<Animation>(new GameObject("lift"));
		AnimationState clip = null;
		// The last state in the animation is kept, so its speed can be read after the hits.
		foreach (AnimationState st in anim) clip = st;
		s.animations = new[] { anim };
		s.shootAchievement = true;
		s.activated = false;
		Engine.Frame();
		string log = logOf(() => s.gameObject.SendMessage("hitByBall", new ContactPoint()));
		Assert.True(anim.isPlaying);
		Assert.Contains("Social.ReportProgress HIDDEN_SWITCH 100", log);
		s.hitByBall(new ContactPoint());
		// The second hit pauses by setting speed 0, and the third resumes at speed 1.
		Assert.Equal(0, clip.speed);
		s.hitByBall(new ContactPoint());
		Assert.Equal(1, clip.speed);
	}

	[Fact]
	public void smoothSphereCollisionsAreTurnedOffBelowAtStart() {
		GameObject level = make("level", 0, 0);
		GameObject rock = make("rock", 0, 0);
		rock.transform.parent = level.transform;
		MeshCollider mesh = add<MeshCollider>(rock);
		mesh.smoothSphereCollisions = true;
		add<forceSphereCollisionOn>(level);
		Engine.Frame();
		// The component on the parent clears the flag on the child's mesh collider after a frame.
		Assert.False(mesh.smoothSphereCollisions);
	}

	[Fact]
	public void meshManagerStartsItsGeneratorWithAMeshAndRunsFrames() {
		MeshManager manager = add<MeshManager>(make("meshes", 0, 0));
		Engine.Frames(2);
		// The generator is found by the name of an object that the manager itself creates.
		MeshGenerator generator = GameObject.Find("MeshGenerator").GetComponent(typeof(MeshGenerator)) as MeshGenerator;
		Assert.Same(generator, manager.meshGenerator);
		Assert.Same(generator.mesh, (generator.GetComponent(typeof(MeshFilter)) as MeshFilter).mesh);
		Assert.NotNull(generator.mesh);
	}
}
