/*
 * Gives a mesh and a list of extra renderers one shared material from colorfulMaterial. The choice
 * is random on Start, or can be stepped or reapplied from the context menu.
 */
using UnityEngine;
using System.Collections.Generic;

public class RandomMaterial : MonoBehaviour {

	public int id;

	public Material[] colorfulMaterial;

	public MeshRenderer meshRenderer;

	public List<Renderer> additionRenderer = new List<Renderer>();

	void Start () {
		RandomColor ();
	}

	[ContextMenu("RandomColor")]
	public void RandomColor(){
		id = Random.Range (0, colorfulMaterial.Length);
		SetMaterial ();
	}

	[ContextMenu("NextColorMaterial")]
	public void NextColorMaterial(){

		if (colorfulMaterial.Length == 0) {
					return;
				}
		// Adding Length before the modulo keeps the result in range. For example, with 4 materials
		// id 3 becomes (3+4+1)%4 = 0.
		id = (id + colorfulMaterial.Length + 1) % (colorfulMaterial.Length);

		SetMaterial ();
	}
	
	[ContextMenu("SetMaterial")]
	public void SetMaterial(){
		SetMaterial (id);
	}

	public void SetMaterial(int index){
		Material tempMaterial = colorfulMaterial [index];
		// Assigns sharedMaterial, so the renderers point at the material asset itself rather than
		// a per-renderer copy.
		meshRenderer.sharedMaterial = tempMaterial;

		for (int i=0;i<additionRenderer.Count;i++) {
			additionRenderer [i].sharedMaterial = tempMaterial;
		}
	}
}
