/*
 * When the player interacts, compares the items in the mortar against fixed recipes and spawns the
 * matching product at the spawn stand. A recipe is chosen by item count. One item named "Bacche"
 * gives OggettiSpawn[0]. Two items that are both in ListaGiallo give [1]. Three items all in
 * ListaRosso, ListaBianco or ListaNero give [2], [3] or [4]. The product is parented under the
 * stand's first child and registered as its content. Every mortar item is then destroyed, whether
 * or not a recipe matched.
 */
using UnityEngine;

public class GestoreTavoloPestello : MonoBehaviour, IInterazione {

	public DropableMortar PuntoMortaio;
	public DropableManager PuntoSpawn;
	public GameObject[] OggettiSpawn;
	public float CapInterazione = 600;
	public string[] ListaGiallo;
	public string[] ListaRosso;
	public string[] ListaBianco;
	public string[] ListaNero;

	DisplayData RefPlayer;

	GameObject TempObj;

	void Start() {
		RefPlayer = GameObject.Find ("Player").GetComponent<DisplayData>();
	}

	public void AttivaAzione() {
		// With an empty mortar nothing is spawned or destroyed, so the interaction has no effect.
		if (PuntoMortaio.OggettoContenuto.Count > 0) {
			VerificaCombinazione();
		}
	}

	void VerificaCombinazione() {
		if (PuntoMortaio.OggettoContenuto.Count == 1) {
			if (PuntoMortaio.OggettoContenuto[0].name == "Bacche") {
				TempObj = Instantiate(OggettiSpawn[0], PuntoSpawn.transform.position, PuntoSpawn.transform.rotation);
				// Instantiate adds "(Clone)" to the name, so the prefab name is copied back,
				// keeping name-based checks such as CercaElemento working on spawned items.
				TempObj.name = OggettiSpawn[0].name;
				// The "pikable" tag is what interactor checks before it lets the player pick an
				// object up.
				TempObj.tag = "pikable";
				TempObj.transform.parent = PuntoSpawn.transform.GetChild(0).transform;
				// Registering the product as the stand's content lets interactor's droppable
				// branch hand it to the player and then empty the stand.
				PuntoSpawn.GetComponent<DropableManager>().OggettoContenuto = TempObj;
			}
		} else if (PuntoMortaio.OggettoContenuto.Count == 2) {
			if (CercaElemento(ListaGiallo, PuntoMortaio.OggettoContenuto[0]) && CercaElemento(ListaGiallo, PuntoMortaio.OggettoContenuto[1]) ) {
				TempObj = Instantiate(OggettiSpawn[1], PuntoSpawn.transform.position, PuntoSpawn.transform.rotation);
				TempObj.name = OggettiSpawn[1].name;
				TempObj.tag = "pikable";
				TempObj.transform.parent = PuntoSpawn.transform.GetChild(0).transform;
				PuntoSpawn.GetComponent<DropableManager>().OggettoContenuto = TempObj;
			}
		} else if (PuntoMortaio.OggettoContenuto.Count == 3) {
			// The lists are tried in order red, white, black, so a name listed in more than one of
			// them takes the first matching recipe.
			if (CercaElemento(ListaRosso, PuntoMortaio.OggettoContenuto[0]) && CercaElemento(ListaRosso, PuntoMortaio.OggettoContenuto[1]) && CercaElemento(ListaRosso, PuntoMortaio.OggettoContenuto[2]) ) {
				TempObj = Instantiate(OggettiSpawn[2], PuntoSpawn.transform.position, PuntoSpawn.transform.rotation);
				TempObj.name = OggettiSpawn[2].name;
				TempObj.tag = "pikable";
				TempObj.transform.parent = PuntoSpawn.transform.GetChild(0).transform;
				PuntoSpawn.GetComponent<DropableManager>().OggettoContenuto = TempObj;
			} else if (CercaElemento(ListaBianco, PuntoMortaio.OggettoContenuto[0]) && CercaElemento(ListaBianco, PuntoMortaio.OggettoContenuto[1]) && CercaElemento(ListaBianco, PuntoMortaio.OggettoContenuto[2]) ) {
				TempObj = Instantiate(OggettiSpawn[3], PuntoSpawn.transform.position, PuntoSpawn.transform.rotation);
				TempObj.name = OggettiSpawn[3].name;
				TempObj.tag = "pikable";
				TempObj.transform.parent = PuntoSpawn.transform.GetChild(0).transform;
				PuntoSpawn.GetComponent<DropableManager>().OggettoContenuto = TempObj;
			} else if (CercaElemento(ListaNero, PuntoMortaio.OggettoContenuto[0]) && CercaElemento(ListaNero, PuntoMortaio.OggettoContenuto[1]) && CercaElemento(ListaNero, PuntoMortaio.OggettoContenuto[2]) ) {
				TempObj = Instantiate(OggettiSpawn[4], PuntoSpawn.transform.position, PuntoSpawn.transform.rotation);
				TempObj.name = OggettiSpawn[4].name;
				TempObj.tag = "pikable";
				TempObj.transform.parent = PuntoSpawn.transform.GetChild(0).transform;
				PuntoSpawn.GetComponent<DropableManager>().OggettoContenuto = TempObj;
			}
		} 

		DistruggiElementi ();
	}

	void DistruggiElementi() {
		// Destroy takes effect at the end of the frame, so iterating the list here is unaffected,
		// and Clear leaves the mortar empty for the next interaction.
		foreach (GameObject Temp in PuntoMortaio.OggettoContenuto) {
			Destroy (Temp);
		}
		PuntoMortaio.OggettoContenuto.Clear ();
	}

	/// <summary>
	/// Exact, case-sensitive name match against each entry, so an empty list always returns false.
	/// </summary>
	bool CercaElemento(string[] ListaOggetti, GameObject ElementoConfronto) {
		foreach (string Elemento in ListaOggetti) {
			if (Elemento == ElementoConfronto.name) {
				return true;
			}
		}
		return false;
	}
}
