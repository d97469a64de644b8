using UnityEngine;
using System.Collections.Generic;
using UnityStandardAssets.Characters.FirstPerson;

[System.Serializable]
public class ClassOggettiRichiesti{
	public GameObject OggettoRichiesto;
	public int Posizione;
}

public class GestorePentacolo : MonoBehaviour , IInterazione{
	
	const float SogliaMind=40.0f; //attenzione minima

	public List<DropableManager> OggettiPiazzati=new List<DropableManager>(); //elementi contenuti dal gruppo che tengono l'oggetto

	public List<ClassOggettiRichiesti> OggettiRichiesti =new List<ClassOggettiRichiesti>();
	public float CapInterazione=600; //impostazioni durata massima attenzione sul pentacolo
	public GestoreLibro RefLibro;
	public GameObject RefDemon; //demone dimensioni reali
	float ValInterazione; //percentuale interazione utente
	DisplayData RefPlayer;

	//Analisi mentale
	float TempoPerdita;//tempo in secondi di perdita 
	float TempoVincita;//tempo in secondi di interazione proseguita
	bool SbloccaGiocoMentale;
	
	void Start(){		
		RefPlayer=GameObject.Find("Player").GetComponent<DisplayData>(); //passo riferimento script display stats player
	}
	
	public void AggiornaOggettoRichiesto(Missione NuoviOggettiMissione){//confrontooggetti
	
		int cont=-1;
		OggettiRichiesti.Clear();
		
		foreach (GameObject oggetto in NuoviOggettiMissione.OggettoMissione) {			
			cont++;//carico oggetto con relativa posizione occupata
			ClassOggettiRichiesti nuovoOgg=new ClassOggettiRichiesti();
			// IndiceOggettoMissione must have at least as many entries as OggettoMissione, paired
			// by index.
			nuovoOgg.Posizione=NuoviOggettiMissione.IndiceOggettoMissione[cont];
			nuovoOgg.OggettoRichiesto=oggetto;
			OggettiRichiesti.Add(nuovoOgg);
		}
	}
	
	//reazione a tasto provoca demone se ci sono errori altrimenti attiva gioco mentale
	public void AttivaAzione(){ 
		int cont=0;
		int cont2=0;
		
		// Requested entries must be in ascending Posizione order; each slot a (1-based) is checked
		// only against the next pending request, so an out-of-order list skips items and fails the
		// count test below.
		for (int a=0;a<=OggettiPiazzati.Count-1;a++){
			if (cont2<=OggettiRichiesti.Count-1){
				if (a+1==OggettiRichiesti[cont2].Posizione){ //paragono posizione a indice ordine postana
					cont++;
					Debug.Log(OggettiPiazzati[a].OggettoContenuto);//se manca un oggetto esca
					Debug.Log(OggettiRichiesti[cont2].OggettoRichiesto.name);
					Debug.Log("confronto");
					Debug.Log(OggettiPiazzati[a].PosizioneDropable);
					Debug.Log(OggettiRichiesti[cont2].Posizione);
					if(OggettiPiazzati[a].OggettoContenuto==null || OggettiPiazzati[a].OggettoContenuto.name!=OggettiRichiesti[cont2].OggettoRichiesto.name || OggettiPiazzati[a].PosizioneDropable!=OggettiRichiesti[cont2].Posizione){
						//genero demone e esce
						RefDemon.SetActive(true); //attivo demone
						return; //esco
					}
					cont2++; //incremento indice secondo ciclo
				}
			}
		}
		
		// cont counts requests matched to a slot; fewer than requested means some Posizione was
		// beyond the placed slots.
		if(cont<OggettiRichiesti.Count){ //non sono uguali (il pentacolo non aveva oggetti sufficienti) genero demone e esce
			RefDemon.SetActive(true); //attiva demone
			return;
		}
		
		//inizializzo gioco mentale
		RefPlayer.GetComponent<interactor>().enabled=false; //disattivo script interazione player
		RefPlayer.AnimazioneAttenzione.Play("CenterAttenzione");
		transform.GetChild(0).gameObject.SetActive(true);//attivo fiamma centrare
		TempoVincita=0;
		TempoPerdita=0;
		SbloccaGiocoMentale=true;
	}
	
	//gestione fiamma pentacolo all' interazione utente
	void Update(){
		if (SbloccaGiocoMentale){ //se sono iniziati i giochi mentali
			// 40 attention is the same lowest band that starts progress at the colour table.
			if (RefPlayer.Attenzione>=SogliaMind){//se il valore dell'attenzione è sufficente
				TempoVincita+=Time.deltaTime;
			}else{
				TempoPerdita+=Time.deltaTime;			
			}

			// Win needs 10 s above threshold in total and loss 6 s below, counted cumulatively,
			// not consecutively; both checks may pass in one frame, and then both book advance and
			// demon run.
			if (TempoVincita>=10.0f){ //se ha interagito per più del tempo di sicurezza allora sblocca tutto e disattiva giochi mentali
				SbloccaGiocoMentale=false;
				RefPlayer.GetComponent<interactor>().enabled=true; //ri attivo script interazione player
				transform.GetChild(0).gameObject.SetActive(false);
				RefLibro.MissioneSuccessiva();
			}
			if(TempoPerdita>=6.0f){//se non ha interagito per più del tempo di sicurezza attiva il demone e disattiva giochi mentali
				SbloccaGiocoMentale=false;
				RefPlayer.GetComponent<interactor>().enabled=true; //ri attivo script interazione player
				RefDemon.SetActive(true); //attivo demone
				transform.GetChild(0).gameObject.SetActive(false);
			}
		}
	}
	
	//eliminazione oggetti piazzati il tavolo
	void RipulisciElementi(){
		foreach (DropableManager elemento in OggettiPiazzati) {
			Destroy(elemento.OggettoContenuto);
		}
		OggettiPiazzati.Clear();
	}
}
