/*
 * Drives the player's look-and-click interaction. Each frame it casts a ray from the camera up to
 * distanzaDiEvidenza, updates the highlighted object, then handles Fire1. Fire1 first triggers any
 * IInterazione on the hit object. Otherwise it drops the held object onto a stand, picks up a
 * "pikable" object, or takes the content out of a stand. The "b" button destroys whatever is held.
 * oggettoInMano is also cleared by pickableManager once a drop finishes.
 */
using UnityEngine;

public class interactor : MonoBehaviour
{
	bool fire;
	bool cancel;


	[SerializeField] private GameObject cameraObject;
	[SerializeField] private float distanzaDiEvidenza;
	[SerializeField] private GameObject oggettoInEvidenza;
	public GameObject oggettoInMano;
	public GameObject mano;


	public AudioClip[] Audio;
	public AudioClip inizio;
	RaycastHit hit;
	bool isHitten;


	void Start()
	{
	
		// Plays the start clip from the AudioSource on the third child.
		transform.GetChild (2).GetComponent<AudioSource> ().PlayOneShot (inizio);
	}

	void Update()
	{


				Vector3 fwd = cameraObject.transform.TransformDirection (Vector3.forward);

				// hit is only valid while isHitten is true; both Fire1 handling and
				// EvidenziaPickable read it.
				isHitten = Physics.Raycast (cameraObject.transform.position, fwd, out hit, distanzaDiEvidenza);


				EvidenziaPickable ();
		
	
		fire = Input.GetButtonDown("Fire1");
		cancel = Input.GetButtonDown("b");
		
		if(fire)
		{
			if (isHitten) {
					Debug.Log("oggettoInMano: "+ oggettoInMano);

					GameObject focusedObject = hit.collider.gameObject;
					// An interactable component takes priority over the pick and drop logic, even
					// when something is held.
					if (focusedObject.GetComponent<IInterazione>() != null) {
						focusedObject.GetComponent<IInterazione>().AttivaAzione();
					} else {
						if (oggettoInMano != null) {
							if (focusedObject.tag == "droppable") { 
								// The empty branch refuses a drop on a normal stand whose slot
								// already holds a pickable. Mortars are exempt, so they can hold
								// several items.
								if (focusedObject.transform.GetChild(0).GetComponentInChildren<pickableManager>() && focusedObject.transform.GetComponent<DropableMortar>() == null) {
								} else {
								
								// CanDrop is read from the stand's own pickableManager. The held
								// object's dropMe then moves it to the stand's first child.
								if (focusedObject.GetComponent<pickableManager>().CanDrop) {
									oggettoInMano.GetComponent<pickableManager> ().dropMe (focusedObject.transform.GetChild (0).gameObject, this);
									}
								}
							}
						} else if (focusedObject.tag == "pikable") {
							if (focusedObject.GetComponent<pickableManager>().CanPick) {
								oggettoInMano = focusedObject;
								focusedObject.GetComponent<pickableManager> ().pickMe (mano, this);
							}
						} else if (focusedObject.tag == "droppable" && focusedObject.GetComponent<DropableManager>() != null && focusedObject.GetComponent<DropableManager>().OggettoContenuto != null){
							oggettoInMano = focusedObject.GetComponent<DropableManager>().OggettoContenuto;
							// The stand's pickableManager moves its stored content, passed as
							// OggettoEsterno, into the hand. The stand is emptied at once on the
							// next line.
							focusedObject.GetComponent<pickableManager>().pickMe(mano, this, oggettoInMano);
							focusedObject.GetComponent<DropableManager>().OggettoContenuto = null; //il supporto resta vuoto
						}
					}
				}

		}
		else if(cancel)
		{ 	
			Destroy (oggettoInMano);
			oggettoInMano = null;
			}
		cancel = false;
		fire = false;
	}

	private void EvidenziaPickable()
	{

		// Only one object is highlighted at a time. Looking at something new de-highlights the
		// previous one first, and looking at nothing clears it.
		if (isHitten) {
						GameObject focusedObject = hit.collider.gameObject;
						selectableManager sm = focusedObject.GetComponent<selectableManager> ();

						if (focusedObject.tag == "ambient") {
							if (oggettoInEvidenza != null) {
								oggettoInEvidenza.GetComponent<selectableManager> ().deHighlight ();
								oggettoInEvidenza = null;
							}
						} else {
							if (focusedObject.tag == "pikable") {
								if (oggettoInEvidenza == null) {
									oggettoInEvidenza = focusedObject;
									sm.highlight ();
								} else if (oggettoInEvidenza != focusedObject) {
									oggettoInEvidenza.GetComponent<selectableManager> ().deHighlight ();
									oggettoInEvidenza = focusedObject;
									sm.highlight ();
								}
							} else {  
								if (focusedObject.tag == "droppable") { 
									if (focusedObject.transform.GetChild (0).GetComponentInChildren<pickableManager> () && focusedObject.transform.GetComponent<DropableMortar>() == null ) {

									} else {
										if (oggettoInEvidenza == null) {
											oggettoInEvidenza = focusedObject;
											sm.highlight ();
										} else if (oggettoInEvidenza != focusedObject) {
											oggettoInEvidenza.GetComponent<selectableManager> ().deHighlight ();
											oggettoInEvidenza = focusedObject;
											sm.highlight ();
										}
									}
								}
								// Any tag other than ambient, pikable or droppable also clears the
								// current highlight.
								if (focusedObject.tag != "droppable") {
									if (oggettoInEvidenza != focusedObject && oggettoInEvidenza != null) {
										oggettoInEvidenza.GetComponent<selectableManager> ().deHighlight ();
										oggettoInEvidenza = null;
									}
								}
							}
						}
				} else {
						if (oggettoInEvidenza != null) {
								oggettoInEvidenza.GetComponent<selectableManager> ().deHighlight ();
								oggettoInEvidenza = null;
						}
				}
	}

	

}
