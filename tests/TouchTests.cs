/*
 * Checks how mouse and device input become proxy touches and how the router binds them to the
 * objects they hit. Proxy touches list device touches first and then the mouse as finger 0. The
 * router sends each bound object begin, move, stationary, end, cancel, lost or clear messages. A
 * drag that hits nothing can become a swipe sent to the swipe controller.
 */
using UnityEngine;
using Xunit;

public class TouchTests : Scene {
	[Fact]
	public void mouseAndDeviceBecomeProxyTouches() {
		ProxyTouchManager manager = ProxyTouchManager.DefaultManager();
		Engine.Frame();
		Input.mousePosition = new Vector3(100, 50, 0);
		Input.PressMouse();
		// The press is seen without a frame in between, and it is stamped with the current time.
		ProxyTouch began = manager.touches()[0];
		Assert.Equal(ProxyTouchPhase.Began, began.phase);
		Assert.Equal(new Vector2(100, 50), began.hitLoc);
		Assert.Equal(Time.time, began.hitTime);
		Engine.Frame();
		Input.mousePosition = new Vector3(110, 50, 0);
		ProxyTouch moved = manager.touches()[0];
		Assert.Equal(ProxyTouchPhase.Moved, moved.phase);
		// The frame before the move records 100,50, so moving to 110 gives a delta of 10,0.
		Assert.Equal(new Vector2(10, 0), moved.deltaPosition);
		Input.ReleaseMouse();
		Input.touches = new[] { finger(3, TouchPhase.Stationary, 5, 5) };
		ProxyTouch[] both = manager.touches();
		// The device finger comes first and the mouse is appended as finger 0, now ended because
		// it was released.
		Assert.Equal(new[] { 3, 0 }, new[] { both[0].fingerId, both[1].fingerId });
		Assert.Equal(new[] { ProxyTouchPhase.Stationary, ProxyTouchPhase.Ended }, new[] { both[0].phase, both[1].phase });
	}

	[Fact]
	public void pressAndReleaseInOneFrameGiveBeganThenEnded() {
		Input.PressMouse();
		Input.ReleaseMouse();
		ProxyTouch[] touches = ProxyTouchManager.DefaultManager().touches();
		// A press and release in the same frame still report both phases, as two entries.
		Assert.Equal(new[] { ProxyTouchPhase.Began, ProxyTouchPhase.Ended }, new[] { touches[0].phase, touches[1].phase });
	}

	[Fact]
	public void aTouchIsRoutedToTheObjectItPicks() {
		RayCastManager rcm = router();
		Probe probe = button<Probe>();
		touch(finger(1, TouchPhase.Began, 512, 384));
		touch(finger(1, TouchPhase.Moved, 520, 384, 8));
		touch(finger(1, TouchPhase.Stationary, 520, 384));
		touch(finger(1, TouchPhase.Ended, 520, 384));
		Assert.Equal(new[] { "begin", "move", "stationary", "end" }, probe.heard);
		Assert.Equal(1, probe.last.fingerId);
		// The hit is on the face of the box at the origin that is nearest the camera at z −10.
		Assert.Equal(new Vector3(0, 0, -0.5f), rcm.hitPosition);
		// An ended touch leaves no binding behind.
		Assert.Equal(0, rcm.interactionObjects.length);
	}

	[Fact]
	public void movingOffTheColliderLosesTheTouch() {
		router();
		Probe probe = button<Probe>();
		slideOff();
		// After losing the touch, the probe still hears the end.
		Assert.Equal(new[] { "begin", "lost", "end" }, probe.heard);
	}

	[Fact]
	public void endAndCancelDropOnlyTheirOwnFinger() {
		RayCastManager rcm = router();
		Probe probe = button<Probe>();
		touch(finger(1, TouchPhase.Began, 512, 384), finger(2, TouchPhase.Began, 520, 384));
		// Messages arrive in the order of the touch array: finger 1's end comes before finger 2's
		// stationary.
		touch(finger(1, TouchPhase.Ended, 512, 384), finger(2, TouchPhase.Stationary, 520, 384));
		Assert.Equal(2, (rcm.interactionObjects[0] as InteractionObject).fingerId);
		touch(finger(2, TouchPhase.Canceled, 520, 384));
		Assert.Equal(new[] { "begin", "begin", "end", "stationary", "cancel" }, probe.heard);
		Assert.Equal(0, rcm.interactionObjects.length);
	}

	[Fact]
	public void noTouchesClearsEveryBinding() {
		RayCastManager rcm = router();
		Probe probe = button<Probe>();
		touch(finger(1, TouchPhase.Began, 512, 384), finger(2, TouchPhase.Began, 512, 384));
		Engine.Frame();
		// A frame with no touches at all sends clear to each bound finger and drops every binding.
		Assert.Equal(new[] { "begin", "begin", "clear", "clear" }, probe.heard);
		Assert.Equal(0, rcm.interactionObjects.length);
	}

	[Fact]
	public void anUnclaimedDragBecomesASwipeOverItsThresholds() {
		RayCastManager rcm = router();
		Probe swipes = add<Probe>(new GameObject("swipes"));
		rcm.swipeController = swipes.gameObject;
		// Nothing has a collider, so the began touch is handed back unclaimed.
		ProxyTouch[] left = rcm.updateTouch(new[] { new ProxyTouch { phase = ProxyTouchPhase.Began, position = new Vector2(5, 5) } });
		Assert.Single(left);
		ProxyTouch slow = new ProxyTouch { phase = ProxyTouchPhase.Moved, deltaPosition = new Vector2(10, 0) };
		// A 10-pixel move stays under the swipe threshold and is handed back, and no message goes
		// out.
		Assert.Single(rcm.updateTouch(new[] { slow }));
		Assert.Empty(swipes.heard);
		// A 16-pixel move goes over the threshold and begins a swipe on the controller.
		rcm.updateTouch(new[] { new ProxyTouch { phase = ProxyTouchPhase.Moved, deltaPosition = new Vector2(16, 0) } });
		Assert.IsType<SwipeObject>(swipes.last);
		rcm.updateTouch(new[] { slow });
		Assert.Equal(new[] { "begin", "move" }, swipes.heard);
		rcm.updateTouch(new ProxyTouch[0]);
		Engine.Frames(30);
		// After an empty update and 30 frames, a slow move is claimed and starts a new swipe,
		// whose begin is the fourth message.
		Assert.Empty(rcm.updateTouch(new[] { slow }));
		Assert.Equal("begin", swipes.heard[3]);
	}
}
