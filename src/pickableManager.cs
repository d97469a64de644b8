/*
 * Moves an object into a hand or onto a stand with a timed coroutine, then parents it there.
 * pickMe and dropMe are gated by CanPick and CanDrop. They can also move another object
 * (OggettoEsterno) instead of this one, which is how content is taken from a stand. MoveToPosition
 * also updates the interactor's held object, aims and shows the lightning effect during the
 * flight, plays a sound and notifies the mortar or stand. A destination named "mano" is treated as
 * the hand.
 */
using UnityEngine;
using System.Collections;

public class pickableManager : MonoBehaviour {
		
		public bool CanPick = true;
		public bool CanDrop = true;
		public float attractionTime = 0.5f;
		
		public void pickMe(GameObject mano, interactor RefInteractor, GameObject OggettoEsterno = null) {
				if (CanPick && OggettoEsterno==null) {
						StartCoroutine (MoveToPosition (transform, mano.transform.position, attractionTime, mano, RefInteractor));
				} else if (CanPick && OggettoEsterno!=null) {
						StartCoroutine (MoveToPosition (OggettoEsterno.transform, mano.transform.position, attractionTime, mano, RefInteractor));
				}
		}

		public void dropMe(GameObject stand, interactor RefInteractor, GameObject OggettoEsterno = null) {
				if (CanDrop && OggettoEsterno == null) {
						StartCoroutine (MoveToPosition (transform, stand.transform.position, attractionTime, stand, RefInteractor));
				} else if (CanPick && OggettoEsterno!=null) {
						StartCoroutine (MoveToPosition (OggettoEsterno.transform, stand.transform.position, attractionTime, stand, RefInteractor));
				}
		}
		
		public IEnumerator MoveToPosition(Transform transform, Vector3 position, float timeToMove, GameObject padre, interactor RefInteractor)
		{
			// Mortar and stand components sit on the destination's parent, since interactor drops
			// onto a stand's first child.
			if (padre.transform.parent!=null){

					if (padre.transform.parent.GetComponent<DropableMortar>()!=null){
						// The move continues only while the mortar holds at most two items. With a
						// count of 2, 2 - 1 = 1 < 2 and it proceeds; with 3 the coroutine ends and
						// nothing moves.
						if (padre.transform.parent.GetComponent<DropableMortar> ().OggettoContenuto.Count - 1 < 2) {
							padre.transform.parent.GetComponent<DropableMortar> ().AggiornaDropable (transform.gameObject);
						} else {
							yield break;
						}
					}

					// Moving anywhere but the hand means the interactor no longer holds anything.
					if (padre.name!="mano"){
						RefInteractor.oggettoInMano=null;
					}

					// During the flight the lightning effect points at the moving object; it is
					// pointed back at its own transform afterwards.
					RefInteractor.transform.GetChild (0).GetChild (1).GetComponent<LightningBolt> ().target = transform;
					RefInteractor.transform.GetChild (0).GetChild (1).GetComponent<ParticleRenderer> ().enabled = true;
					var currentPos = transform.position;
					var t = 0f;
					while(t < 1)
					{
							// With timeToMove 0.5 and a 0.02 s frame, t rises by 0.04 per frame,
							// so about 25 frames pass. Lerp clamps t at 1, so the object ends
							// exactly at position before it is parented and snapped to local zero.
							t += Time.deltaTime / timeToMove;
							transform.position = Vector3.Lerp(currentPos, position, t);
							yield return null;
					}
					transform.parent = padre.transform;
					transform.localPosition = Vector3.zero;
					transform.localRotation = Quaternion.identity;
					RefInteractor.transform.GetChild (0).GetChild(1).GetComponent<LightningBolt>().target = RefInteractor.transform.GetChild (0).GetChild (1);
				RefInteractor.transform.GetChild (0).GetChild (1).GetComponent<ParticleRenderer> ().enabled = false;
				if (padre.name!="mano"){
					RefInteractor.GetComponent<AudioSource>().PlayOneShot(RefInteractor.Audio[0]);

				}else{
					// Disabling the held object's collider keeps the camera raycast from hitting
					// the object in the hand.
					transform.GetComponent<Collider>().enabled = false;
					RefInteractor.GetComponent<AudioSource>().PlayOneShot(RefInteractor.Audio[1]);
					
				}
				// Unlike the mortar, which is updated before the move, a stand is told about its
				// new content only after the object arrives.
				if (padre.transform.parent.GetComponent<DropableManager>()!=null){
						padre.transform.parent.GetComponent<DropableManager>().AggiornaDropable(transform.gameObject);
					}				
			} else {
				if (padre.name!="mano"){
					RefInteractor.oggettoInMano=null;
				}
				RefInteractor.transform.GetChild (0).GetChild (1).GetComponent<LightningBolt> ().target = transform;
				RefInteractor.transform.GetChild (0).GetChild (1).GetComponent<ParticleRenderer> ().enabled = true;
				var currentPos = transform.position;
				var t = 0f;
				while(t < 1)
				{
					t += Time.deltaTime / timeToMove;
					transform.position = Vector3.Lerp(currentPos, position, t);
					yield return null;
				}
				transform.parent = padre.transform;
				transform.localPosition = Vector3.zero;
				transform.localRotation = Quaternion.identity;
				RefInteractor.transform.GetChild (0).GetChild(1).GetComponent<LightningBolt>().target = RefInteractor.transform.GetChild (0).GetChild (1);
				RefInteractor.transform.GetChild (0).GetChild (1).GetComponent<ParticleRenderer> ().enabled = false;

				if (padre.name!="mano"){
					RefInteractor.GetComponent<AudioSource>().PlayOneShot(RefInteractor.Audio[0]);

				}else{
					transform.GetComponent<Collider>().enabled = false;
					RefInteractor.GetComponent<AudioSource>().PlayOneShot(RefInteractor.Audio[1]);

				}
		
					
				if (padre.transform.parent!=null && padre.transform.parent.GetComponent<DropableManager>()!=null){
					padre.transform.parent.GetComponent<DropableManager>().AggiornaDropable(transform.gameObject);
				}


			}
		}
}
