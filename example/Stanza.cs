using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;

/// <summary>
/// The room, built from the game's own scripts and wired as they expect, as a Unity scene would
/// be. The art is blank: materials, textures and clips are named empty objects, and every
/// collider is a sphere. Everything stands in a row along x at z 0, so that the player, put 2
/// units before an object and looking along z, sees that object alone.
/// </summary>
public static class Stanza
{
	static float prossimaX;
	static Material evidenziato;
	static GameObject cartellaModelli;
	static Dictionary<string, GameObject> modelli;

	/// <summary>Empties the scene and builds the room again; Start runs on the first frame.</summary>
	public static void Costruisci()
	{
		Engine.Reset();
		prossimaX = 0;
		evidenziato = new Material("Evidenziato");
		modelli = new Dictionary<string, GameObject>();
		cartellaModelli = new GameObject("Modelli"); // the prefabs: never active in the scene
		cartellaModelli.SetActive(false);

		// The player: camera with hand and bolt, attention gauge, the voice that greets.
		GameObject player = new GameObject("Player");
		player.transform.position = new Vector3(-5, 0, -2);
		interactor interazione = player.AddComponent<interactor>();
		DisplayData attenzione = player.AddComponent<DisplayData>();
		player.AddComponent<FirstPersonController>();
		player.AddComponent<AudioSource>();
		GameObject telecamera = Figlio("Camera", player, new Vector3(0, 1.6f, 0));
		interazione.mano = Figlio("mano", telecamera, new Vector3(0.3f, -0.3f, 0.5f));
		GameObject fulmine = Figlio("Fulmine", telecamera, Vector3.zero);
		fulmine.AddComponent<LightningBolt>().target = fulmine.transform;
		fulmine.AddComponent<ParticleRenderer>().enabled = false;
		attenzione.AnimazioneAttenzione = Figlio("IndicatoreAttenzione", player, Vector3.zero).AddComponent<Animation>();
		Figlio("Voce", player, Vector3.zero).AddComponent<AudioSource>();
		Imposta(interazione, "cameraObject", telecamera);
		Imposta(interazione, "distanzaDiEvidenza", 3f);
		interazione.Audio = new[] { new AudioClip("Appoggia"), new AudioClip("Raccogli") };
		interazione.inizio = new AudioClip("Inizio");

		// What can be picked up.
		foreach (string nome in new[] { "Bacche", "Zolfo", "Ambra", "Rubino", "Corallo", "Cinabro",
			"PozioneBlu", "PozioneGialla", "PozioneRosso", "PozioneGiallo", "Gemma", "Candela", "Teschio" })
			Raccoglibile(nome, Posto(), null);
		Supporto("Supporto");

		// The mortar table.
		GestoreTavoloPestello pestello = Tavolo("TavoloPestello").AddComponent<GestoreTavoloPestello>();
		pestello.PuntoMortaio = Base("Mortaio").AddComponent<DropableMortar>();
		pestello.PuntoSpawn = Supporto("SpawnPestello");
		pestello.OggettiSpawn = new[] { Modello("Infuso"), Modello("PolvereGialla"), Modello("PolvereRossa"), Modello("PolvereBianca"), Modello("PolvereNera") };
		pestello.ListaGiallo = new[] { "Zolfo", "Ambra" };
		pestello.ListaRosso = new[] { "Rubino", "Corallo", "Cinabro" };
		pestello.ListaBianco = new[] { "Sale", "Perla", "Gesso" };
		pestello.ListaNero = new[] { "Carbone", "Pece", "Ossidiana" };

		// The mixing table, its prefabs named as its branches read them.
		GestoreTavoloMiscelazione miscela = Tavolo("TavoloMiscelazione").AddComponent<GestoreTavoloMiscelazione>();
		miscela.Punto1 = Supporto("Miscela1");
		miscela.Punto2 = Supporto("Miscela2");
		miscela.PuntoSpawn = Supporto("SpawnMiscela");
		foreach (string nome in new[] { "PozioneBlu", "PozioneRossa", "PozioneGialla", "PozioneViola", "PozioneVerde", "PozioneArancio", "PozioneBianca", "PozioneNera" })
			miscela.Pozioni.Add(Modello(nome));

		// The colour combiner, its prefabs in the colour table's order.
		GameObject combinatore = Tavolo("CombinatoreColori");
		GestoreCombinatoreColori colori = combinatore.AddComponent<GestoreCombinatoreColori>();
		colori.MaterialAnim = new Material("Luce");
		colori.MaterialAnim.SetTexture("_MainTex", new Texture("EffettoLuce"));
		colori.MaterialAnim.SetTextureOffset("_MainTex", new Vector2(1, 0));
		Figlio("EffettoLuce", combinatore, Vector3.zero).AddComponent<Renderer>().material = colori.MaterialAnim;
		colori.Punto1 = Supporto("Combina1");
		colori.Punto2 = Supporto("Combina2");
		colori.PuntoSpawn = Supporto("SpawnCombina");
		foreach (string nome in new[] { "PozioneBlu", "PozioneRosso", "PozioneGiallo", "PozioneViola", "PozioneVerde", "PozioneArancio" })
			colori.Pozioni.Add(Modello(nome));

		// The book: the covers first, so that they are ready when the book sets mission 0.
		libbro_texManager copertine = Oggetto("Tavolo_Libro", Posto(), null).AddComponent<libbro_texManager>();
		GameObject leggio = Oggetto("Leggio", Posto(), null);
		leggio.AddComponent<Animator>();
		GameObject libro = Figlio("Libro", leggio, Vector3.zero);
		libro.AddComponent<Collider>();
		Renderer copertina = libro.AddComponent<Renderer>();
		copertina.material = new Material("Copertina");
		Imposta(copertine, "oggettoSuCuiTexturare", copertina);
		for (int i = 1; i <= 4; i++)
			Imposta(copertine, "img" + i, new Texture("Missione" + i));
		GestoreLibro gestoreLibro = libro.AddComponent<GestoreLibro>();
		gestoreLibro.Missioni.Add(Missione("Posa la gemma sulla prima punta e la candela sulla seconda", "Gemma", 1, "Candela", 2));
		gestoreLibro.Missioni.Add(Missione("Posa il teschio sulla terza punta", "Teschio", 3));

		// The pentacle with its flame and numbered points.
		GameObject pentacolo = Tavolo("Pentacolo");
		GestorePentacolo gestorePentacolo = pentacolo.AddComponent<GestorePentacolo>();
		Figlio("Fiamma", pentacolo, Vector3.zero).SetActive(false);
		for (int i = 1; i <= 3; i++)
		{
			DropableManager punta = Supporto("Punta" + i);
			punta.PosizioneDropable = i;
			gestorePentacolo.OggettiPiazzati.Add(punta);
		}
		gestorePentacolo.RefLibro = gestoreLibro;
		gestoreLibro.RefAttivatorePentacolo = gestorePentacolo;

		// The demon, asleep until summoned.
		GameObject demone = Oggetto("Demone", Posto(), null);
		demone.SetActive(false);
		gestorePentacolo.RefDemon = demone;
		Demon_manager demonManager = demone.AddComponent<Demon_manager>();
		demone.AddComponent<AudioSource>();
		for (int i = 1; i <= 3; i++)
		{
			ParticleSystem lava = Figlio("Lava" + i, demone, Vector3.zero).AddComponent<ParticleSystem>();
			lava.emissionRate = 10 * i;
			Imposta(demonManager, "par" + i, lava);
		}
		GameObject demon = Figlio("Demon", demone, Vector3.zero);
		demon.SetActive(false);
		Imposta(demonManager, "Demon", demon);
		Imposta(demonManager, "nascita", new AudioClip("Nascita"));
		Imposta(demonManager, "urlo", new AudioClip("Urlo"));
		Imposta(demonManager, "fine", new AudioClip("Fine"));
		Imposta(demonManager, "firstLavaDuration", 5f);
		Imposta(demonManager, "secondLavaDuration", 10f);

		// A moving target, away from the row.
		Oggetto("Bersaglio", new Vector3(0, 1, 20), null).AddComponent<MoveTargetDemo>();
	}

	/// <summary>Sets a script's field by name, private serialized ones included, as a scene does.</summary>
	public static void Imposta(object componente, string campo, object valore)
	{
		componente.GetType().GetField(campo, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(componente, valore);
	}

	static Vector3 Posto()
	{
		prossimaX += 2.5f;
		return new Vector3(prossimaX, 1, 0);
	}

	static GameObject Oggetto(string nome, Vector3 posizione, Transform padre)
	{
		GameObject oggetto = new GameObject(nome);
		if (padre != null) oggetto.transform.parent = padre;
		oggetto.transform.position = posizione;
		return oggetto;
	}

	static GameObject Figlio(string nome, GameObject padre, Vector3 posizioneLocale)
	{
		GameObject figlio = Oggetto(nome, padre.transform.position, padre.transform);
		figlio.transform.localPosition = posizioneLocale;
		return figlio;
	}

	static GameObject Visibile(string nome, Vector3 posizione, Transform padre, float raggio)
	{
		GameObject oggetto = Oggetto(nome, posizione, padre);
		oggetto.AddComponent<Renderer>().material = new Material(nome);
		oggetto.AddComponent<Collider>().radius = raggio;
		oggetto.AddComponent<selectableManager>().matHighLighted = evidenziato;
		return oggetto;
	}

	/// <summary>Its collider is larger than a stand's, so a result spawned in a stand is seen first.</summary>
	static GameObject Raccoglibile(string nome, Vector3 posizione, Transform padre)
	{
		GameObject oggetto = Visibile(nome, posizione, padre, 0.4f);
		oggetto.tag = "pikable";
		oggetto.AddComponent<pickableManager>();
		return oggetto;
	}

	static GameObject Modello(string nome)
	{
		if (!modelli.ContainsKey(nome)) modelli[nome] = Raccoglibile(nome, Vector3.zero, cartellaModelli.transform);
		return modelli[nome];
	}

	/// <summary>A stand's base: what is set on it sits on its child 0, one unit above.</summary>
	static GameObject Base(string nome)
	{
		GameObject supporto = Visibile(nome, Posto(), null, 0.3f);
		supporto.tag = "droppable";
		supporto.AddComponent<pickableManager>();
		Figlio("Appoggio", supporto, new Vector3(0, 1, 0));
		return supporto;
	}

	static DropableManager Supporto(string nome)
	{
		return Base(nome).AddComponent<DropableManager>();
	}

	static GameObject Tavolo(string nome)
	{
		GameObject tavolo = Oggetto(nome, Posto(), null);
		tavolo.AddComponent<Collider>();
		return tavolo;
	}

	static Missione Missione(string testo, params object[] oggettiEPosti)
	{
		Missione missione = new Missione { TestoMissione = testo };
		for (int i = 0; i < oggettiEPosti.Length; i += 2)
		{
			missione.OggettoMissione.Add(GameObject.Find((string)oggettiEPosti[i]));
			missione.IndiceOggettoMissione.Add((int)oggettiEPosti[i + 1]);
		}
		return missione;
	}
}
