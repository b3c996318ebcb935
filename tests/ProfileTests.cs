/*
 * Drives the nation-choice screen and the persisted profile through the game's own buttons and
 * components, then checks what is shown and what survives a restart. Each test first resets and
 * starts the game, then changes state by clicking named children or setting RunTimeData values. It
 * then runs frames so components can react, and calls Game.Restart to confirm the saved values
 * come back.
 */
using System;
using UnityEngine;
using Xunit;

public class ProfileTests
{
	/// <summary>
	/// Loads the NationChoose level and runs one frame so its buttons and labels are set up before
	/// any click. It returns the parent of the level's object, because the buttons are looked up by
	/// name from there.
	/// </summary>
	static Transform NationChoose()
	{
		Game.Fresh();
		Game.Start();
		Game.Load("NationChoose");
		Transform root = Levels.NationChoose().transform.parent;
		Host.Frame();
		return root;
	}

	static void Click(Transform root, string button) { Game.Click(root.FindChild(button)); }

	[Fact]
	public void NationsWrapBothWaysTheFlagFollowsAndTheProfileIsSaved()
	{
		Transform root = NationChoose();
		UISprite flag = root.FindChild("Flag").GetComponent<UISprite>();
		Assert.Equal("flag_usa", flag.spriteName);
		Click(root, "NationNext");
		Assert.Equal(PlayerProfil.eNation.ALLEMAGNE, RunTimeData.Instance.Profil.Nation);
		Assert.Equal("flag_germany", flag.spriteName);
		// Back from USA leads to UK, so stepping backward past this point wraps around the nation
		// list.
		Click(root, "NationBack");
		Assert.Equal("flag_usa", flag.spriteName);
		Click(root, "NationBack");
		Assert.Equal("flag_uk", flag.spriteName);

		Game.Restart();
		Assert.Equal(PlayerProfil.eNation.UK, RunTimeData.Instance.Profil.Nation);
	}

	[Fact]
	public void OutfitsWrapZeroToFiveShownOneToSixAndAreSaved()
	{
		Transform root = NationChoose();
		// The outfit is stored from 0 to 5 and shown from 1 to 6. Back from 0 wraps to 5 and shows
		// "6". Two Next clicks then go 5 to 0 to 1 and show "2", and 1 is the value saved.
		Assert.Equal("1", Game.Text(root, "Outfit"));
		Click(root, "OutfitBack");
		Assert.Equal("6", Game.Text(root, "Outfit"));
		Assert.Equal(5, RunTimeData.Instance.Profil.Outfit);
		Click(root, "OutfitNext");
		Click(root, "OutfitNext");
		Assert.Equal("2", Game.Text(root, "Outfit"));

		Game.Restart();
		Assert.Equal(1, RunTimeData.Instance.Profil.Outfit);
	}

	[Fact]
	public void SkierMaterialFollowsNationAndItsMaskTheOutfit()
	{
		Transform root = NationChoose();
		// Both components are added after the level is loaded, so the next frame makes the
		// material read the current profile.
		SkinnedMeshRenderer look = Levels.Obj("Skier").AddComponent<SkinnedMeshRenderer>();
		look.gameObject.AddComponent<SkierMaterialUpdate>();
		Host.Frame();
		Assert.Equal("usa_mat", look.material.name);
		Assert.Equal("skieur_male_cm01", look.material.GetTexture("_MaskTex").name);

		Click(root, "NationNext");
		Click(root, "OutfitBack");
		Host.Frame();
		Assert.Equal("germany_mat", look.material.name);
		// Outfit 5 picks mask cm06, one above the stored index, just as outfit 0 picked cm01.
		Assert.Equal("skieur_male_cm06", look.material.GetTexture("_MaskTex").name);
	}

	[Fact]
	public void EveryNationHasItsMaterial()
	{
		Game.Fresh();
		Game.Start();
		// The loop reuses the same Skier name on each pass and only checks that some material was
		// assigned for every enum value.
		foreach (PlayerProfil.eNation nation in Enum.GetValues(typeof(PlayerProfil.eNation)))
		{
			RunTimeData.Instance.Profil.Nation = nation;
			SkinnedMeshRenderer look = Levels.Obj("Skier").AddComponent<SkinnedMeshRenderer>();
			look.gameObject.AddComponent<SkierMaterialInit>();
			Host.Frame();
			Assert.NotNull(look.material);
		}
	}

	[Fact]
	public void ControlModeIsSavedAndTheButtonsFollowIt()
	{
		Game.Fresh();
		Game.Start();
		// Each mode button gets its gyro flag and a UIButton before its first frame. With the
		// default tilt mode active, the Tilt button starts disabled, which marks the chosen mode.
		Func<string, bool, NationGameplayChange> mode = (name, gyro) => Levels.Make<NationGameplayChange>(name, null, b => { b._gyro = gyro; b.gameObject.AddComponent<UIButton>(); });
		NationGameplayChange tilt = mode("Tilt", true), slider = mode("Slider", false);
		BrakeButton brake = Levels.Make<BrakeButton>("Brake");
		UIButton schuss = Levels.Make<UIButton>("Schuss", null, b => b.gameObject.AddComponent<SchussButton>());
		Host.Frame();
		Assert.False(tilt.GetComponent<UIButton>().isEnabled);
		Assert.True(slider.GetComponent<UIButton>().isEnabled);
		Assert.True(schuss.isEnabled);

		Game.Click(slider);
		Host.Frame();
		Assert.False(RunTimeData.Instance.Gyro);
		Assert.True(tilt.GetComponent<UIButton>().isEnabled);
		Assert.False(slider.GetComponent<UIButton>().isEnabled);
		// Slider mode moves the brake up to y 300 and disables the schuss button. Tilt mode puts
		// the brake back at y -384.
		Assert.Equal(300f, brake.transform.localPosition.y);
		Assert.False(schuss.isEnabled);
		Game.Click(tilt);
		Host.Frame();
		Assert.Equal(-384f, brake.transform.localPosition.y);
		Game.Click(slider);

		Game.Restart();
		Assert.False(RunTimeData.Instance.Gyro);
	}

	[Fact]
	public void TokensStartAtThreeAreShownAndSaved()
	{
		Game.Fresh();
		Game.Start();
		UILabel label = Levels.Make<UILabel>("Tokens", null, l => l.gameObject.AddComponent<AllDisplayTokenNumber>());
		Host.Frame();
		Assert.Equal("3", label.text);
		// The label follows the token count on the next frame. Here 3 becomes 2, and 2 is also the
		// value saved.
		RunTimeData.Instance.Token -= 1;
		Host.Frame();
		Assert.Equal("2", label.text);

		Game.Restart();
		Assert.Equal(2, RunTimeData.Instance.Token);
	}
}
