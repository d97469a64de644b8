using UnityEngine;
using System.Collections.Generic;
using UnityStandardAssets.Characters.FirstPerson;
public class GestoreCombinatoreColori : MonoBehaviour , IInterazione{

	//serve per l effetto di luce
	public Material MaterialAnim;
	float ValInterazione; //percentuale interazione utente
	public float CapInterazione=600f; //massimo di secondi di interazione per compiere un azione
	DisplayData RefPlayer; //attenzione e pericolosità umano

	public List<GameObject> Pozioni = new List<GameObject>();

	//Tavolo alchimia
	public DropableManager Punto1; //riferimento ai punti di dropable
	public DropableManager Punto2;
	public DropableManager PuntoSpawn;
	GameObject PozioneNuova; // effetto da output
	
	public class Fiala{ //utilizzate in modo estrapolativo
		Colori colore;
		Stati stato;
	}
	
	public enum Colori{ //colori pozioni
		blu,
		rosso,
		giallo,
		verde,
		arancio,
		viola,
		bianco,
		nero,
		NO
	}
	
	public enum Stati{ //stati pozioni
		normale,
		sacro,
		dissacrato
	}
	
	//tutti i possibili risultati combinazione pozioni
	public int[,] combinazioniColore=new int[,]{
				{0,3,4,3,4,8,8,8},
				{3,1,5,3,8,5,8,8},
				{4,5,2,8,4,5,8,8},
				{3,3,8,3,8,8,8,8},
				{4,8,4,8,4,8,8,8},
				{8,5,5,8,8,5,8,8},
				{8,8,8,8,8,8,6,8},
				{8,8,8,8,8,8,8,7}
				};
	
	//converto la colonna e riga in colore
	Colori getColoreViaNum(int x,int y){
		
		// Callers pass 8 for NO, which is outside the 8x8 table and raises an index exception
		// rather than returning NO.
		int num=combinazioniColore[x,y];
		
		// Table codes do not follow enum order: 3 is viola and 4 is verde here, matching the row
		// order used in getColore, not the declaration order of Colori.
		switch (num) {
		case 0:
			return Colori.blu;
		case 1:
			return Colori.rosso;
		case 2:
			return Colori.giallo;
		case 3:
			return Colori.viola;
		case 4:
			return Colori.verde;
		case 5:
			return Colori.arancio;
		case 6:
			return Colori.bianco;
		case 7:
			return Colori.nero;
		default:
			return Colori.NO;
		}

	}
	
	//creo una relazione tra coppia colori e locazione array
	public Colori getColore(Colori col1,Colori col2){
		
		// Rows and columns follow blu, rosso, giallo, viola, verde, arancio, bianco, nero; e.g.
		// blu with rosso reads [0,1] = 3, which maps to viola.
		int x;
		int y;

		switch (col1) {
		case Colori.blu:
			x=0;
			break;
		case Colori.rosso:
			x=1;
			break;
		case Colori.giallo:
			x=2;
			break;
		case Colori.viola:
			x=3;
			break;
		case Colori.verde:
			x=4;
			break;
		case Colori.arancio:
			x=5;
			break;
		case Colori.bianco:
			x=6;
			break;
		case Colori.nero:
			x=7;
			break;
		default:
			x=8;
			break;
		}

		switch (col2) {
		case Colori.blu:
			y=0;
			break;
		case Colori.rosso:
			y=1;
			break;
		case Colori.giallo:
			y=2;
			break;
		case Colori.viola:
			y=3;
			break;
		case Colori.verde:
			y=4;
			break;
		case Colori.arancio:
			y=5;
			break;
		case Colori.bianco:
			y=6;
			break;
		case Colori.nero:
			y=7;
			break;
		default:
			y=8;
			break;
		}

		return getColoreViaNum(x,y);
	}

	void Start (){
		RefPlayer=GameObject.Find("Player").GetComponent<DisplayData>();
	}

	//è l'inizio della sequenza di interazione se contiene due oggetti nei due punti
	public void AttivaAzione(){ 
		if (Punto1.OggettoContenuto!=null && Punto2.OggettoContenuto!=null){
			RefPlayer.GetComponent<FirstPersonController>().enabled=false;
			RefPlayer.GetComponent<interactor>().enabled=false;
			RefPlayer.AnimazioneAttenzione.Play("CenterAttenzione");
			// Ticks every second after 0.1 s; CancelInvoke in the end branch is the only thing
			// that stops them, so calling AttivaAzione again while running adds a second tick
			// chain.
			InvokeRepeating("VerificaInterazioneUtente",0.1f,1.0f);
		}
	}

	//Analizzo l'interazione dell'utente
	void VerificaInterazioneUtente(){
		
		// Steps of 3 to 30 can carry ValInterazione past CapInterazione; the test is "less than",
		// so the overshoot only delays nothing and the next tick ends the sequence.
		if (ValInterazione<CapInterazione){// se qualcosa è interagito
			// Below 40 attention nothing is added, so the mix never resolves while attention stays
			// under 40; at 30 per tick and one tick per second, 600 takes at least 20 seconds.
			if (RefPlayer.Attenzione>=40.0f && RefPlayer.Attenzione<50.0f){//se l'attenzione è medio minima incremento interazione minima allora umano attento
				ValInterazione+=3.0f;
			}else if (RefPlayer.Attenzione>=50.0f && RefPlayer.Attenzione<60.0f){//se l'attenzione è medio bassa incremento interazione medio bassa allora umano parecchio attento
				ValInterazione+=6.0f;
			}else if (RefPlayer.Attenzione>=60.0f && RefPlayer.Attenzione<70.0f){//se l'attenzione è medio incremento interazione media allora umano molto attento
				ValInterazione+=12.0f;
			}else if (RefPlayer.Attenzione>=70.0f && RefPlayer.Attenzione<80.0f){//se l'attenzione è medio alta incremento interazione medio alta allora umano attentissimo
				ValInterazione+=18.0f;
			}else if (RefPlayer.Attenzione>=80.0f && RefPlayer.Attenzione<90.0f){//se l'attenzione è alta incremento interazione alta allora umano sempre attento
				ValInterazione+=24.0f;
			}else if (RefPlayer.Attenzione>=90.0f){//se l'attenzione è massima incremento interazione massima allora umano prefetto
				ValInterazione+=30.0f;
			}

			// Offset runs from 1 down to 0.5 as ValInterazione goes from 0 to CapInterazione, so
			// the light effect only ever covers half the texture; e.g. 300 of 600 gives 0.75.
			MaterialAnim.SetTextureOffset("_MainTex", new Vector2(1-(ValInterazione/(2*CapInterazione)),0));

		}else{ //l'interazione sta terminando
			ValInterazione=0;
			MaterialAnim.SetTextureOffset("_MainTex", new Vector2(1, 0));
			RefPlayer.GetComponent<FirstPersonController>().enabled=true;
			RefPlayer.GetComponent<interactor>().enabled=true;

			CancelInvoke();
			RefPlayer.AnimazioneAttenzione.Play("RightAttenzione");
			// Must run before ResettaOggetti, which nulls OggettoContenuto that
			// VerificaCombinazione reads by name.
			VerificaCombinazione();
			ResettaOggetti();
		}
	}

	//resetta contenuto dei punti e sposta oggetto risultato nel punto spawner
	void ResettaOggetti(){
		if (PozioneNuova!=null){
			// Parenting to the spawn point's first child keeps the new potion where a later
			// pick-up expects it.
			PozioneNuova.transform.parent=PuntoSpawn.transform.GetChild(0).transform; 
			PozioneNuova.tag="pikable";
		}
		Punto1.OggettoContenuto=null;
		Punto2.OggettoContenuto=null;
	}
	
	//eseguo confronti per vedere che effetto creare
	void VerificaCombinazione(){
		// Cleared first so a failed combination leaves nothing for ResettaOggetti to move.
		PozioneNuova=null;
		//elimino i componenti presso i punti
		Destroy(Punto1.transform.GetChild(0).GetChild(0).gameObject);
		Destroy(Punto2.transform.GetChild(0).GetChild(0).gameObject);

		//rapsuto nomi pozioni selezionate in colori
		Colori col1=Colori.blu;
		switch (Punto1.OggettoContenuto.name) {
			case "PozioneBlu":
			col1=Colori.blu;
			break;
			case "PozioneRosso":
			col1=Colori.rosso;
			break;
			case "PozioneGiallo":
			col1=Colori.giallo;
			break;
			case "PozioneViola":
			col1=Colori.viola;
			break;
			case "PozioneVerde":
			col1=Colori.verde;
			break;
			case "PozioneArancio":
			col1=Colori.arancio;
			break;
		}
		Colori col2=Colori.blu;
		switch (Punto2.OggettoContenuto.name) {
		case "PozioneBlu":
			col2=Colori.blu;
			break;
		case "PozioneRosso":
			col2=Colori.rosso;
			break;
		case "PozioneGiallo":
			col2=Colori.giallo;
			break;
		case "PozioneViola":
			col2=Colori.viola;
			break;
		case "PozioneVerde":
			col2=Colori.verde;
			break;
		case "PozioneArancio":
			col2=Colori.arancio;
			break;
		}
		
		//in base alla combinazione che esce dalla relazione colore creo il relativo elemento
		switch (getColore(col1,col2)) {
		case Colori.blu: //spawn pozione blu
			PozioneNuova=Instantiate(Pozioni[0],PuntoSpawn.transform.position,PuntoSpawn.transform.rotation);
			PozioneNuova.name="PozioneBlu";
			break;
		case Colori.rosso: //spawn pozione rossa
			PozioneNuova=Instantiate(Pozioni[1],PuntoSpawn.transform.position,PuntoSpawn.transform.rotation);
			PozioneNuova.name="PozioneRosso";
			break;
		case Colori.giallo: //spawn pozione gialla
			PozioneNuova=Instantiate(Pozioni[2],PuntoSpawn.transform.position,PuntoSpawn.transform.rotation);
			PozioneNuova.name="PozioneGiallo";
			break;
		case Colori.viola: //spawn pozione viola
			PozioneNuova=Instantiate(Pozioni[3],PuntoSpawn.transform.position,PuntoSpawn.transform.rotation);
			PozioneNuova.name="PozioneViola";
			break;
		case Colori.verde: //spawn pozione verde
			PozioneNuova=Instantiate(Pozioni[4],PuntoSpawn.transform.position,PuntoSpawn.transform.rotation);
			PozioneNuova.name="PozioneVerde";
			break;
		case Colori.arancio: //spawn pozione aranccio
			PozioneNuova=Instantiate(Pozioni[5],PuntoSpawn.transform.position,PuntoSpawn.transform.rotation);
			PozioneNuova.name="PozioneArancio";
			break;
		// bianco and nero results also fall here with no spawn, since only six prefabs are used;
		// Pozioni must hold at least six entries in this colour order.
		case Colori.NO://possibili combinazioni non valide => nessun effetto
			break;
		}
	}
}
