/*
 * Keeps a stack of open menu objects on the tagged MenuManager instance. showMenu pushes,
 * removeFirst destroys the newest entry, and removeAll destroys every entry, newest first. All
 * three do nothing when no instance is found.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class MenuManager : MonoBehaviour {

	private static MenuManager s_cache;

	private List<GameObject> listMenus = new List<GameObject> ();
	
	public static void showMenu(GameObject menu){
		MenuManager mm = MenuManager.getMenuManager ();
		if (mm != null) {
			mm.listMenus.Add (menu);
		}
	}
	
	public static void removeFirst(){
		MenuManager mm = MenuManager.getMenuManager ();
		if (mm != null && mm.listMenus.Count > 0) {
			GameObject go = mm.listMenus [mm.listMenus.Count - 1];
			mm.listMenus.RemoveAt (mm.listMenus.Count - 1);
			Destroy (go);
		}
	}
	
	public static void removeAll(){
		MenuManager mm = MenuManager.getMenuManager ();
		if (mm != null) {
			while (mm.listMenus.Count > 0) {
				GameObject go = mm.listMenus [mm.listMenus.Count - 1];
				mm.listMenus.RemoveAt (mm.listMenus.Count - 1);
				Destroy (go);
			}
		}
	}

	/// <summary>
	/// Caches the tag lookup. Unity's null check treats a destroyed component as null, so the
	/// search runs again after one.
	/// </summary>
	public static MenuManager getMenuManager(){
		if (s_cache == null) {
			GameObject obj = GameObject.FindGameObjectWithTag (Tags.MENUMANAGER);
			if (obj != null) {
				s_cache = obj.GetComponent<MenuManager> ();
			}
		}
		return s_cache;
	}
}
