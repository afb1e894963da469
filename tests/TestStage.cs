using UnityEngine;

// The common ground of the job tests' scenes: a floor, the following camera and the candle.
static class TestStage
{
	public static Player Candle(float x = 0, float y = 1, bool floor = true)
	{
		Host.Reset();
		if (floor) Scenes.Box("Floor", x, -1, 400, 2);
		Scenes.Camera().AddComponent<CameraAttributes>();
		return Scenes.Player(x, y);
	}
}
