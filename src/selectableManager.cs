using UnityEngine;

public class selectableManager : MonoBehaviour {

	public Material matHighLighted;
	Renderer rend;
	Material matNormal;
	// Use this for initialization
	void Start () {

		if (gameObject.GetComponent<Renderer> () != null) {
						rend = gameObject.GetComponent<Renderer> ();
						// Saves the original material so deHighlight can restore it.
						matNormal=rend.material;
				}
		}


	public void highlight(){
		// Without a highlight material or a renderer, highlight leaves the object unchanged.
		if (matHighLighted != null && rend != null) {
			rend.material = matHighLighted;
				}
	}

	public void deHighlight(){
		if (rend != null) {
			rend.material = matNormal;
				}

	}
}
