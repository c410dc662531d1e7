/*
 * Checks how text becomes letter sprites: which atlas cell each letter uses, where it sits on the
 * screen and how far it advances. The tests also cover an optional trigger box for picking text
 * and how the sprite maker sizes sprites. Each label is built under a TextManager with its sprite
 * components, and the holder is activated last.
 */
using UnityEngine;
using Xunit;

public class TextTests : Scene {
	// A label under a TextManager, as a scene holds them: the chunk wakes when its manager does.
	private static TextChunk label(string text, TextChunkAlign align, bool interactive) {
		GameObject holder = make("Text", 0, 0);
		holder.active = false;
		add<SpriteManager>(holder);
		add<SpriteConstructor>(holder);
		GameObject child = new GameObject("label");
		// The child is inactive as well, so the chunk does not wake before its manager is
		// assigned.
		child.active = false;
		child.transform.parent = holder.transform;
		TextChunk chunk = add<TextChunk>(child);
		chunk.displayText = text;
		chunk.screenLoc = new Vector2(100, 200);
		chunk.align = align;
		chunk.isInteractive = interactive;
		chunk.manager = add<TextManager>(holder);
		holder.active = true;
		return chunk;
	}

	private static UISprite sprite(TextChunk chunk, int i) {
		return chunk.mySprites.Get(i) as UISprite;
	}

	/// <summary>
	/// Returns left, bottom, width and height in atlas pixels, in the same order as the sprite
	/// maker's uv arrays.
	/// </summary>
	private static int[] cell(UISprite s) {
		return new[] { s.sprite.leftPixelX, s.sprite.bottomPixelY, s.sprite.pixelWidth, s.sprite.pixelHeight };
	}

	[Fact]
	public void textIsDrawnAsLetterSpritesFromTheAtlas() {
		TextChunk chunk = label("Hi", TextChunkAlign.LEFT, false);
		Assert.Equal(new[] { 192, 192, 64, 64 }, cell(sprite(chunk, 0)));
		Assert.Equal(new[] { 512, 0, 64, 64 }, cell(sprite(chunk, 1)));
		// Placed at screenLoc 100,200 plus half of a 64-pixel cell.
		Assert.Equal(new Vector2(132, 232), sprite(chunk, 0).loc);
		Assert.Equal(172.96f, sprite(chunk, 1).loc.x, 3);
		// World positions fit 96 pixels per unit around screen 512,384, with y growing downward:
		// (132 − 512) / 96 ≈ −3.9583 and (384 − 232) / 96 ≈ 1.5833.
		Assert.Equal(-3.9583f, sprite(chunk, 0).transform.position.x, 3);
		Assert.Equal(1.5833f, sprite(chunk, 0).transform.position.y, 3);
		// A two-letter text makes two sprites, so a third index is null.
		Assert.Null(sprite(chunk, 2));
	}

	[Fact]
	public void alignmentShiftsAndAGapAndScaleAndKerningAdvance() {
		// Right alignment moves the first letter 61.44 left of its left-aligned 132, and centring
		// moves it 30.72, half as far.
		Assert.Equal(70.56f, sprite(label("Hi", TextChunkAlign.RIGHT, false), 0).loc.x, 3);
		Assert.Equal(101.28f, sprite(label("Hi", TextChunkAlign.CENTER, false), 0).loc.x, 3);
		TextChunk spaced = label("H i", TextChunkAlign.LEFT, false);
		// The gap adds 32, half a 64 cell, matching the 0.5 width the manager gives a space:
		// 172.96 + 32 = 204.96.
		Assert.Equal(204.96f, sprite(spaced, 1).loc.x, 3);
		spaced.charScale = 2;
		spaced.kerning = 5;
		spaced.updateText("Hi");
		Assert.Equal(new Vector2(164, 264), sprite(spaced, 0).loc);
		// With scale 2 the first letter sits at 100 + 64, and the advance doubles and gains the
		// kerning: 164 + 2 × 40.96 + 5 = 250.92.
		Assert.Equal(250.92f, sprite(spaced, 1).loc.x, 3);
	}

	[Fact]
	public void interactiveTextGetsAPickableBoxSizedToItsText() {
		RayCastManager rcm = router();
		TextChunk chunk = label("Hi", TextChunkAlign.LEFT, true);
		BoxCollider box = chunk.collider as BoxCollider;
		Assert.True(box.isTrigger);
		Assert.Equal(0.7402f, box.size.x, 3);
		// The height is 64 / 96 pixels, one cell in world units.
		Assert.Equal(0.6667f, box.size.y, 3);
		Assert.Equal(-3.9216f, box.center.x, 3);
		Assert.Equal(1.5833f, box.center.y, 3);
		// Touch input counts y from the bottom, so 768 − 230 lands inside the label's first
		// letter.
		touch(finger(0, TouchPhase.Began, 130, 768 - 230));
		Assert.Same(chunk.gameObject, (rcm.interactionObjects[0] as InteractionObject).target);
		TextChunk centred = label("Hi", TextChunkAlign.CENTER, true);
		Assert.Equal(-4.2917f, (centred.collider as BoxCollider).center.x, 3);
	}

	[Fact]
	public void updateTextWithShorterTextMovesTheLeftoversAway() {
		TextChunk chunk = label("Hi", TextChunkAlign.LEFT, false);
		chunk.updateText("A");
		Assert.Equal(new[] { 384, 128, 64, 64 }, cell(sprite(chunk, 0)));
		Assert.Equal(new Vector2(132, 232), sprite(chunk, 0).loc);
		// The unused sprite is parked far off screen instead of being removed.
		Assert.Equal(new Vector2(-100000, -10000), sprite(chunk, 1).loc);
	}

	[Fact]
	public void letterMetricsComeFromTheFactorsAndTheGrid() {
		TextManager manager = label("", TextChunkAlign.LEFT, false).manager;
		Assert.Equal(0.32f, manager.getLetterPercent("i"));
		// 20.48 is 0.32 × 64.
		Assert.Equal(20.48f, manager.letterSpace(8), 3);
		UVQuad b = manager.getLetterQuad("b");
		Assert.Equal(new Vector2(0.0625f, 0.9375f), b.lowerLeft);
		Assert.Equal(new Vector2(0.125f, 1), b.upperRight);
		Assert.Equal(new[] { manager.getQuad(0), b }, manager.getLetterQuads("ab"));
		// A space has no quad, so it yields null in the array while the other letters keep their
		// places.
		Assert.Equal(new[] { b, null }, manager.getLetterQuads("b "));
		Assert.Null(manager.getLetterQuad(" "));
		Assert.Equal(0.5f, manager.getLetterPercent(" "));
		Assert.False(manager.isValid(-1));
	}

	[Fact]
	public void spritesAreMadeInScreenPixelsOrWorldUnits() {
		SpriteConstructor maker = spriteMaker();
		float[] uv = { 64, 0, 64, 32 };
		UISprite made = maker.createSprite(uv, 192, 96);
		// Pixel sizes are divided by 96: 192 → 2 and 96 → 1.
		Assert.Equal(new[] { 2f, 1f }, new[] { made.sprite.width, made.sprite.height });
		Assert.Equal(new[] { 64, 0, 64, 32 }, cell(made));
		Assert.Same(made.gameObject, made.sprite.client);
		Assert.Equal(8, made.gameObject.layer);
		Assert.Same(maker.transform, made.transform.parent);
		// createSpriteFromQuad takes its width in world units as given.
		Assert.Equal(3f, maker.createSpriteFromQuad(uv, 3, 1).sprite.width);
		Assert.Equal(64f, SpriteConstructor.iMakeSprite(uv).sprite.width);
		Assert.Equal(0.5f, SpriteConstructor.iMakeUISprite(uv, 48, 96).sprite.width);
	}
}
