using UnityEngine;

/// <summary>
/// Draws the radar: its background, and a blip for each active object tagged enemyTag within
/// range, placed by its x/z offset from this object. PlayerFire and PlayerFire1 switch it off on
/// pause and death.
/// </summary>
public class RadarSystem : MonoBehaviour {
	public Texture background;
	public Texture blip;
	public string enemyTag = "StaticEnemyRifle";
	public float range = 100;
	public Rect area = new Rect(10, 10, 150, 150);

	void OnGUI() {
		GUI.DrawTexture(area, background);
		float scale = area.width / 2 / range;
		foreach (GameObject enemy in GameObject.FindGameObjectsWithTag(enemyTag)) {
			Vector3 offset = enemy.transform.position - transform.position;
			offset.y = 0;
			if (offset.magnitude > range)
				continue;
			// Up on the radar is +z, the way the scene faces.
			GUI.DrawTexture(new Rect(area.x + area.width / 2 + offset.x * scale - 2, area.y + area.height / 2 - offset.z * scale - 2, 4, 4), blip);
		}
	}
}
