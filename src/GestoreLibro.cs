using UnityEngine;
using System.Collections.Generic;
using EasyEditor;
using UnityStandardAssets.Characters.FirstPerson;

[System.Serializable]
public class Missione{
	public string TestoMissione;
	public List<GameObject> OggettoMissione = new List<GameObject>();
	public List<int> IndiceOggettoMissione = new List<int>();
}

public class GestoreLibro : MonoBehaviour , IInterazione{

	libbro_texManager libro;
	public GestorePentacolo RefAttivatorePentacolo; //riferimento animazione per attivazione oggetti
	[Space(10)]
	public List<Missione> Missioni = new List<Missione>();
	public bool MissioniCasuali; //no o si
	[Visibility("MissioniCasuali",true)]
	public bool ElminaMissioniCompletata;// no o si  x la missione è fallimentare
	
	public int NumMissione=-1; //numero missione in corso
	List<Missione> MissioniIniziali; //missioni nell'ordine delle copertine del libro
	
	void Start () {
		libro=GameObject.Find("Tavolo_Libro").GetComponent<libbro_texManager>(); //importo riferimento libro
		MissioniIniziali=new List<Missione>(Missioni);
		
		MissioneSuccessiva(); //init missione
	}
 
 
	//inizializzo missione, steso punto di missione e animazione
	public void MissioneSuccessiva(){ 

		if (MissioniCasuali){ //missioni random
			NumMissione=Random.Range(-1,Missioni.Count-1);
		}

		// Start begins at -1, so the first call selects mission 0. Once no mission is left, the
		// last one stays on the pentacle and the book.
		NumMissione++; //incremento missione
		if (NumMissione>=Missioni.Count) return; //missioni finite

		//setto missione sul tavolo pentacolo (dove verranno poste le gemme)
		RefAttivatorePentacolo.AggiornaOggettoRichiesto(Missioni[NumMissione]);

		//aggiorno testo libro
		libro.UpdateMission(MissioniIniziali.IndexOf(Missioni[NumMissione]));

		// The cover follows the mission's place in the first list, so removal doesn't shift it.
		if (ElminaMissioniCompletata){
			Missioni.RemoveAt(NumMissione);
		}

	}

	//apro e chiudo libro
	public void AttivaAzione(){
		// Toggles the parent's "opening" flag, so each call flips the book between open and
		// closed.
		bool staApertoAttualmente=transform.parent.GetComponent<Animator>().GetBool("opening");
		transform.parent.GetComponent<Animator>().SetBool("opening", !staApertoAttualmente);
	}
}
