/*
 * Serializable bundle of scenery prefab lists, grouped by role, editable as one inspector field.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class BackObjects
{
	public List<GameObject> road;
	public List<GameObject> grass;
	public List<GameObject> background;
	public List<GameObject> other; // (грязные болота, вертолет МЧС)
	public List<GameObject> block_dead;
	public List<GameObject> block;
}
