/*
 * Swaps the background mesh's material by level number, and caches a tag lookup of the single
 * background object.
 */
using UnityEngine;

public class BgChanger : MonoBehaviour {

	public Material[] materials;

	public void changeBg(int index) {
		if(materials == null || materials.Length == 0) {
			return;
		}

		// Levels are 1-based: level 1 uses materials[0], and a level past the end uses the last
		// material, so level 12 with 11 materials gives materials[10].
		if(index > materials.Length) {
			index = materials.Length;
		}

		MeshRenderer meshRenderer = GetComponent<MeshRenderer>();
		if (meshRenderer != null)
		{
			meshRenderer.material = materials[index - 1];
		}

	}

	private static BgChanger s_cache;
	public static BgChanger GetBgChanger() {
		if(s_cache != null) {
			return s_cache;
		}
		GameObject go = GameObject.FindGameObjectWithTag(Tags.BACKGROUND);
		if(go != null) {
			s_cache = go.GetComponent<BgChanger>();
		}
		return s_cache;
	}
}
