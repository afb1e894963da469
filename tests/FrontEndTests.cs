using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class FrontEndTests
{
	static GameObject Camera()
	{
		GameObject cam = new GameObject("Main Camera") { tag = "MainCamera" };
		cam.AddComponent<Camera>();
		cam.AddComponent<FadeInOut>();
		return cam;
	}

	[Fact]
	public void J1_OpeningScreens()
	{
		Host.Reset();
		Host.AddLevel("Company", () =>
		{
			Camera();
			new GameObject("Company").AddComponent<AudioSource>().gameObject.AddComponent<CompanyScreen>();
		});
		Host.AddLevel("MainMenu", () => { });
		Host.LoadLevel("Company");
		Host.Run(9.9f);
		FadeInOut fade = GameObject.FindWithTag("MainCamera").GetComponent<FadeInOut>();
		Assert.Equal(0f, fade.alpha);
		Assert.Equal("Company", Application.loadedLevelName);
		Host.Run(0.6f);
		Assert.True(fade.alpha > 0.3f);
		Host.Run(0.6f);
		Assert.Equal("MainMenu", Application.loadedLevelName);

		Host.LoadLevel("Company");
		Host.Run(1f);
		Host.Press("Jump");
		Host.Run(0.9f);
		Assert.Equal("Company", Application.loadedLevelName);
		Host.Run(0.2f);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}
}
