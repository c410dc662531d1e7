/*
 * Checks the buttons of src/ against the frame loop: each test sets up the touch router and a
 * button under the screen centre, plays touches, mouse moves or clicks through the Scene helpers,
 * then asserts on the on and off renderers, the AudioSource, the cursor texture, the loaded level
 * or the router's picks.
 */
using UnityEngine;
using Xunit;

public class ButtonTests : Scene {
	/// <summary>
	/// The first AudioSource on the button's own object; its isPlaying tells whether the button
	/// acted.
	/// </summary>
	private static AudioSource sound(Component b) {
		return b.GetComponent(typeof(AudioSource)) as AudioSource;
	}

	[Fact]
	public void rollOverButtonShowsItsPressAndActsOnRelease() {
		router();
		RollOverButton b = button<RollOverButton>();
		Assert.True(b.offState.enabled && !b.onState.enabled);
		// 512,384 is the centre of the 1024 by 768 screen, where the camera's ray keeps the
		// camera's own x and y, so this touch lands on the button.
		touch(finger(0, TouchPhase.Began, 512, 384));
		Assert.True(b.onState.enabled && !b.offState.enabled);
		Assert.False(sound(b).isPlaying);
		touch(finger(0, TouchPhase.Ended, 512, 384));
		Assert.True(b.offState.enabled && !b.onState.enabled);
		Assert.True(sound(b).isPlaying);
	}

	[Fact]
	public void rollOverButtonLostCancelledOrSecondFingerTouchesDoNothing() {
		router();
		RollOverButton b = button<RollOverButton>();
		slideOff();
		Assert.False(b.onState.enabled);
		touch(finger(0, TouchPhase.Began, 512, 384));
		touch(finger(0, TouchPhase.Canceled, 512, 384));
		Assert.False(b.onState.enabled);
		// The second finger at 0,0 hits no button; while oneTouch is true it stops the press from
		// acting, and once cleared the same pair plays the sound.
		touch(finger(0, TouchPhase.Began, 512, 384), finger(1, TouchPhase.Began, 0, 0));
		touch(finger(0, TouchPhase.Ended, 512, 384), finger(1, TouchPhase.Stationary, 0, 0));
		Assert.False(b.isOn);
		Assert.False(sound(b).isPlaying);
		b.oneTouch = false;
		touch(finger(0, TouchPhase.Began, 512, 384), finger(1, TouchPhase.Stationary, 0, 0));
		touch(finger(0, TouchPhase.Ended, 512, 384), finger(1, TouchPhase.Stationary, 0, 0));
		Assert.True(sound(b).isPlaying);
	}

	[Fact]
	public void rollOverButtonFollowsTheMouseAndHides() {
		router();
		RollOverButton b = button<RollOverButton>();
		Input.mousePosition = new Vector3(512, 384, 0);
		// Engine.Frame raycasts from the mouse and sends OnMouseEnter or OnMouseExit before
		// Update, so one frame shows the hover.
		Engine.Frame();
		Assert.Same(b.cursor.link, b.cursor.cursor);
		Assert.True(b.onState.enabled);
		Input.mousePosition = new Vector3(900, 100, 0);
		Engine.Frame();
		Assert.Same(b.cursor.normal, b.cursor.cursor);
		Assert.False(b.onState.enabled);
		b.hideButton();
		Assert.False(b.gameObject.active || b.offState.enabled);
		b.showButton();
		Assert.True(b.gameObject.active && b.offState.enabled && !b.onState.enabled);
	}

	[Fact]
	public void drawnCursorIsMadeFromTheResourceAndDrawnAtItsHotspot() {
		router();
		RollOverButton b = button<RollOverButton>();
		Assert.Same(b.cursor.gameObject, GameObject.Find("CursorControl"));
		Assert.Equal("cursorArrow", b.cursor.normal.name);
		Assert.Equal("cursorHand", b.cursor.link.name);
		Input.mousePosition = new Vector3(100, 700, 0);
		Engine.Frame();
		Assert.False(Screen.showCursor);
		Assert.Same(b.cursor.normal, GUI.lastImage);
		// The rect takes the mouse point with y flipped to GUI's top-down screen, less an offset:
		// 100,700 gives 100-32 and 768-700-32 for the arrow.
		Assert.Equal(new Rect(68, 36, 100, 100), GUI.lastPosition);
		Input.mousePosition = new Vector3(512, 384, 0);
		Engine.Frame();
		Assert.Same(b.cursor.link, GUI.lastImage);
		// For the hand the offset is 30,10: 512-30 and 768-384-10.
		Assert.Equal(new Rect(482, 374, 100, 100), GUI.lastPosition);
	}

	[Fact]
	public void standardButtonPlaysOnReleaseButNotAfterALostTouch() {
		router();
		StandardButton b = button<StandardButton>();
		slideOff();
		Assert.False(sound(b).isPlaying);
		click(512, 384);
		Assert.True(sound(b).isPlaying);
	}

	[Fact]
	public void sceneButtonLoadsItsSceneOnce() {
		router();
		GoSceneButton b = button<GoSceneButton>();
		b.destinationScene = "level1";
		click(512, 384);
		Assert.Equal("level1", Application.loadedLevelName);
		// Clearing the name lets a second load show; it stays empty, so the button loads only
		// once.
		Application.loadedLevelName = "";
		click(512, 384);
		Assert.Equal("", Application.loadedLevelName);
	}

	[Fact]
	public void sceneButtonHandsTheSceneToASceneHopper() {
		router();
		button<GoSceneButton>();
		Probe hopper = add<Probe>(new GameObject("SceneHopper"));
		click(512, 384);
		// With an object named SceneHopper present the button messages it, and no LoadLevel call
		// sets the level name.
		Assert.Equal(new[] { "queue navigation_MAC" }, hopper.heard);
		Assert.Equal("", Application.loadedLevelName);
	}

	[Fact]
	public void spriteButtonIsPickedOnlyWhileActiveAndMimicsWhenSelected() {
		RayCastManager rcm = router();
		SpriteConstructor maker = spriteMaker();
		SpriteButton b = add<SpriteButton>(make("spriteButton", 0, 0));
		UISprite face = maker.createSprite(new float[] { 64, 0, 64, 64 }, 96, 96);
		face.setLoc(300, 200);
		b.rollOver = maker.createSprite(new float[] { 0, 0, 32, 32 }, 48, 48);
		b.createObject(face);
		Assert.True((b.collider as BoxCollider).isTrigger);
		b.deactivate();
		touch(finger(0, TouchPhase.Began, 512, 384));
		Assert.Equal(0, rcm.interactionObjects.length);
		b.activate();
		touch(finger(1, TouchPhase.Began, 512, 384));
		Assert.Same(b.gameObject, (rcm.interactionObjects[0] as InteractionObject).target);
		b.setSelected();
		// After setSelected, rollOver carries face's atlas cell, its size (the 96-pixel face as 1
		// world unit) and its place.
		Assert.Equal(new[] { 64, 0, 64, 64 }, new[] { b.rollOver.sprite.leftPixelX, b.rollOver.sprite.bottomPixelY, b.rollOver.sprite.pixelWidth, b.rollOver.sprite.pixelHeight });
		Assert.Equal(1, b.rollOver.sprite.width);
		Assert.Equal(face.transform.position, b.rollOver.transform.position);
		Assert.Equal(face.loc, b.rollOver.loc);
	}
}
