/*
 * Switches the texture on the target renderer to match a mission index from 0 to 3; any other
 * value leaves it unchanged.
 */
using UnityEngine;

public class libbro_texManager : MonoBehaviour {

	[SerializeField] private Renderer oggettoSuCuiTexturare;
	[SerializeField] private Texture img1, img2, img3, img4;

	Material libroMat;


	// Use this for initialization
	void Start () {
		// Renderer.material gives this renderer its own material instance, so texture changes
		// affect only this object.
		libroMat = oggettoSuCuiTexturare.GetComponent<Renderer> ().material;

	}

	public void UpdateMission(int missionNum){
		switch (missionNum) {
			case 0:
				libroMat.SetTexture("_MainTex",img1);
			break;
			case 1:
				libroMat.SetTexture("_MainTex",img2);
			break;
			case 2:
				libroMat.SetTexture("_MainTex",img3);
			break;
			case 3:
				libroMat.SetTexture("_MainTex",img4);
			break;
		default:
			break;


			}
	}



}
