using UnityEngine;

/// <summary>
/// The scenes the game loads by name, and the prefab it loads from Resources.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		Resources.Register("Prefabs/Achievement", Achievement());
		Engine.RegisterScene("Menu", MenuScene.Build);
		for (int i = 1; i <= 4; i++)
		{
			int stadium = i;
			Engine.RegisterScene(string.Format("Stadium{0:00}", stadium), () => StadiumScene.Build(stadium));
		}
	}

	/// <summary>
	/// The unlock notification: name, description, icon, background and a close button.
	/// </summary>
	private static GameObject Achievement()
	{
		GameObject root = SceneKit.Prefab("Achievement");
		root.AddComponent<MeshRenderer>().sharedMaterial = new Material("AchievementBar");
		AchievementPrefab script = root.AddComponent<AchievementPrefab>();
		script.achievementName = SceneKit.Text("Name", root, 0, 0.1f);
		script.description = SceneKit.Text("Description", root, 0, -0.1f);
		script.icon = SceneKit.Sprite("Icon", root, -0.4f).GetComponent<MeshRenderer>();
		script.background = SceneKit.Sprite("Background", root, 0, 0, 0.01f).GetComponent<MeshRenderer>();
		script.closeButton = SceneKit.Button("Close", root, 0.45f, 0.3f, script, "Close");
		script.closeButton.transform.localScale = new Vector3(0.1f, 0.4f, 1);
		return root;
	}
}
