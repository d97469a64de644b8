/*
 * Turns each line of player input into an action. Esegui splits off the first word as the command
 * and dispatches it: look teleports the player rather than walking, fire and b queue a button
 * press for the next Engine frame, and show prints the attention, the held object and the active
 * scene tree. The returned float is how long to wait before reading the next command, and only
 * wait returns anything but 0.
 */
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The player's commands, one a line: what FirstPersonController, the mouse and the keyboard do in
/// Unity, and a look at the room.
/// </summary>
public static class Comandi
{
	public const string Aiuto = "comandi: look NOME, fire, b, wait SECONDI, show";

	/// <summary>Runs one command; gives the seconds to let pass before the next.</summary>
	public static float Esegui(string riga)
	{
		// The count of 2 keeps spaces inside the argument, so "look Tavolo Libro" looks for
		// "Tavolo Libro"; a blank line gives no parts and therefore an empty command.
		string[] parti = riga.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
		string comando = parti.Length > 0 ? parti[0] : "";
		string argomento = parti.Length > 1 ? parti[1].Trim() : "";
		// An unknown word, or wait with an argument that is not an invariant-culture number (such
		// as "wait 1,5"), falls through to printing Aiuto; an empty command prints nothing.
		if (comando == "look") Guarda(argomento);
		else if (comando == "fire") Engine.Press("Fire1");
		else if (comando == "b") Engine.Press("b");
		else if (comando == "show") Mostra();
		else if (comando == "wait" && float.TryParse(argomento, NumberStyles.Float, CultureInfo.InvariantCulture, out float secondi)) return secondi;
		else if (comando != "") Console.WriteLine(Aiuto);
		return 0;
	}

	/// <summary>Walks the player to 2 units before the object and turns the camera to it.</summary>
	static void Guarda(string nome)
	{
		GameObject oggetto = GameObject.Find(nome);
		if (oggetto == null)
		{
			Console.WriteLine("non vedo " + nome);
			return;
		}
		// Child 0 of the object named Player is taken to be the camera.
		Transform player = GameObject.Find("Player").transform;
		Transform telecamera = player.GetChild(0);
		player.rotation = Quaternion.identity;
		telecamera.localRotation = Quaternion.identity;
		// With both rotations reset, the camera sits at player plus its local offset, so this
		// places the camera itself 2 units before the object on z. For an object at (5, 1, 0) and
		// a camera offset of (0, 1.6, 0), the player goes to (5, -0.6, -2) and the camera to (5,
		// 1, -2).
		player.position = oggetto.transform.position - new Vector3(0, 0, 2) - telecamera.localPosition;
	}

	static void Mostra()
	{
		GameObject player = GameObject.Find("Player");
		Console.WriteLine("attenzione: " + player.GetComponent<DisplayData>().Attenzione);
		GameObject inMano = player.GetComponent<interactor>().oggettoInMano;
		Console.WriteLine("in mano: " + (inMano != null ? inMano.name : "niente"));
		foreach (GameObject radice in Engine.Roots)
			Mostra(radice.transform, "");
	}

	static void Mostra(Transform oggetto, string rientro)
	{
		// Children are not visited either, so an inactive object hides its whole subtree from the
		// listing.
		if (!oggetto.gameObject.activeInHierarchy) return;
		string riga = rientro + oggetto.name + " " + oggetto.position;
		if (oggetto.tag != "Untagged") riga += " [" + oggetto.tag + "]";
		Renderer renderer = oggetto.GetComponent<Renderer>();
		if (renderer != null && renderer.enabled && renderer.material != null)
		{
			riga += " materiale " + renderer.material.name;
			if (renderer.material.GetTexture("_MainTex") != null) riga += " texture " + renderer.material.GetTexture("_MainTex").name;
			Vector2 offset = renderer.material.GetTextureOffset("_MainTex");
			if (offset.x != 0 || offset.y != 0) riga += " offset " + offset;
		}
		Vector3 scala = oggetto.localScale;
		if (scala.x != 1 || scala.y != 1 || scala.z != 1) riga += " scala " + scala;
		ParticleSystem particelle = oggetto.GetComponent<ParticleSystem>();
		if (particelle != null) riga += string.Format(CultureInfo.InvariantCulture, " emissione {0:F1}", particelle.emissionRate);
		Console.WriteLine(riga);
		for (int i = 0; i < oggetto.childCount; i++)
			Mostra(oggetto.GetChild(i), rientro + "  ");
	}
}
