/*
 * Checks the scene decoration components: texture scrolling and tiling, rotor spin, random
 * removal, per-layer culling, prefab placeholders, scatter layers on a loft and the post-finish
 * slide. Each test builds bare objects, adds one component, runs a set number of frames and reads
 * the result.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class SceneryTests
{
	[Fact]
	public void TexturesScrollAndTileAndRotorsTurn()
	{
		Game.Fresh();
		Renderer scroll = Levels.Obj("Water").AddComponent<Renderer>();
		scroll.sharedMaterial = new Material();
		scroll.gameObject.AddComponent<AnimateHorizontalTexture>();
		Renderer tile = Levels.Make<Renderer>("Flag", null, r => { r.sharedMaterial = new Material(); r.gameObject.AddComponent<AnimateTileTexture>(); });
		Transform rotor = Levels.Obj("Rotor").transform;
		rotor.gameObject.AddComponent<RotateRotor>();
		Host.Frame(6);
		// After 6 frames, the tile animation has stepped its offset to 0.25 on y.
		Assert.Equal(new Vector2(0, 0.25f), tile.sharedMaterial.GetTextureOffset("_MainTex"));
		Host.Frame(25);
		// After 31 frames, the scroll is near 0.25 and the rotor has turned about 156 degrees.
		// After 121 frames, the scroll has wrapped back to near 0.
		Assert.InRange(scroll.sharedMaterial.GetTextureOffset("_MainTex").x, 0.24f, 0.26f);
		Assert.InRange(rotor.localEulerAngles.z, 156f, 157f);
		Host.Frame(90);
		Assert.InRange(scroll.sharedMaterial.GetTextureOffset("_MainTex").x, 0f, 0.01f);
	}

	[Fact]
	public void ObjectsAreRandomlyRemovedAndFarLayersCulled()
	{
		Game.Fresh();
		List<GameObject> trees = new List<GameObject>();
		for (int i = 0; i < 200; i++)
			trees.Add(Levels.Make<RandomDestroy>("Tree").gameObject);
		Camera camera = Levels.Make<Camera>("Camera", null, c => c.gameObject.AddComponent<CameraFarClipAdjust>()._layerNumbers = new List<int> { 3, 5 });
		camera.GetComponent<CameraFarClipAdjust>()._distance = 500;
		Host.Frame();
		// Of 200 trees, between 60 and 140 must survive the first frame, which allows for random
		// removal of about half.
		Assert.InRange(trees.FindAll(t => t != null).Count, 60, 140);
		// Only the listed layers 3 and 5 get the 500 distance. Layer 4 keeps 0, which Unity treats
		// as the camera's far clip plane.
		Assert.Equal(500f, camera.layerCullDistances[5]);
		Assert.Equal(0f, camera.layerCullDistances[4]);
	}

	[Fact]
	public void PlaceholderIsReplacedByItsBuilderPrefab()
	{
		Game.Fresh();
		Game.Prefab("Builder/Chalet", "Chalet BoxCollider", "Chalet/Roof");
		Transform slope = Levels.Obj("Slope").transform;
		slope.position = new Vector3(0, 10, 0);
		GameObject placeholder = Levels.Obj("Chalet", slope);
		// The placeholder stays inactive while its transform is set and BuildPrefab is added. Its
		// setup therefore runs only on activation, with the final position, rotation and scale
		// already in place.
		placeholder.SetActive(false);
		placeholder.transform.position = new Vector3(5, 10, 20);
		placeholder.transform.localEulerAngles = new Vector3(0, 90, 0);
		placeholder.transform.localScale = new Vector3(2, 2, 2);
		placeholder.AddComponent<BuildPrefab>();
		placeholder.SetActive(true);
		Host.Frame();
		// The placeholder is destroyed. The Builder/Chalet prefab now sits under the slope with
		// the placeholder's world position, 90-degree turn and scale 2, and keeps its collider and
		// Roof child.
		Assert.True(placeholder == null);
		Transform chalet = slope.FindChild("Chalet");
		Assert.NotNull(chalet.GetComponent<BoxCollider>());
		Assert.NotNull(chalet.FindChild("Roof"));
		Assert.Equal(new Vector3(5, 10, 20), chalet.position);
		Assert.Equal(90f, chalet.eulerAngles.y);
		Assert.Equal(2f, chalet.localScale.x);
	}

	[Fact]
	public void ScatterLayerIsBuiltOnTheLoftThenSwitchedOff()
	{
		Game.Fresh();
		Game.Prefab("Scatter", "Scatter MegaShapeLoft MegaLoftLayerScatter");
		Transform piste = Levels.Obj("Piste").transform;
		MegaShapeLoft loft = Levels.Obj("Loft").AddComponent<MegaShapeLoft>();
		LoftInstantiate builder = Levels.Make<LoftInstantiate>("Trees", piste, b => { b._prefab = (GameObject)Resources.Load("Scatter"); b._loft = loft; });
		// The scatter prefab is instantiated under the piste during Make, before any frame,
		// already pointed at the loft and flagged to rebuild.
		MegaLoftLayerScatter scatter = piste.FindChild("Scatter(Clone)").GetComponent<MegaLoftLayerScatter>();
		Assert.Same(loft, scatter.surfaceLoft);
		Assert.True(scatter.GetComponent<MegaShapeLoft>().rebuild);
		Host.Frame(119);
		// The scatter stays on for 119 frames. By 121 frames, both it and its loft are disabled
		// and the builder has destroyed itself.
		Assert.True(scatter.enabled);
		Host.Frame(2);
		Assert.False(scatter.enabled);
		Assert.False(scatter.GetComponent<MegaShapeLoft>().enabled);
		Assert.True(builder == null);
	}

	[Fact]
	public void SkierSlidesOutSlowingAfterTheFinish()
	{
		Game.Fresh();
		GameObject snow = Levels.Obj("Snow");
		SkierFinalController final = Levels.Make<CharacterController>("Skier").gameObject.AddComponent<SkierFinalController>();
		final.SnowParticle = snow;
		final.Speed = 10;
		// Starting at speed 10, the skier covers 3 to 4 units in 30 frames while slowing to 5.7 to
		// 6.
		Host.Frame(30);
		float z = final.transform.position.z, speed = final.Speed;
		Assert.InRange(z, 3f, 4f);
		Assert.InRange(speed, 5.7f, 6f);
		Host.Frame(90);
		// After 90 more frames, the snow is off, the controller has disabled itself and the speed
		// is still lower.
		Assert.False(snow.activeSelf);
		Assert.False(final.enabled);
		Assert.True(final.Speed < speed);
	}
}
