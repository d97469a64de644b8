using UnityEngine;

/// <summary>
/// A stand that holds one object, set on its first child. pickableManager tells it what it now
/// holds, interactor empties it when the object is taken back; PosizioneDropable is its 1-based
/// place on the pentacle.
/// </summary>
public class DropableManager : MonoBehaviour {

	public GameObject OggettoContenuto; //oggetto posato sul supporto
	public int PosizioneDropable; //posizione sul pentacolo

	public void AggiornaDropable(GameObject NuovoOggetto){
		OggettoContenuto=NuovoOggetto;
	}
}
