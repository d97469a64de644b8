using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's scene is one for the whole program, as in Unity: the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the example's room by its commands, in game time.</summary>
public abstract class NellaStanza
{
	public const float Passo = 1 / 60f;
	protected readonly StringWriter Uscita = new StringWriter();

	protected NellaStanza()
	{
		Console.SetOut(Uscita);
		Stanza.Costruisci();
		Engine.Frame(Passo);
	}

	/// <summary>As the example does: a frame after each command, then the frames of its wait.</summary>
	protected static void Gioca(params string[] comandi)
	{
		foreach (string comando in comandi)
		{
			float attesa = Comandi.Esegui(comando);
			Engine.Frame(Passo);
			for (float t = 0; t < attesa; t += Passo) Engine.Frame(Passo);
		}
	}

	protected static void Posa(string oggetto, string supporto)
	{
		Gioca("look " + oggetto, "fire", "wait 1", "look " + supporto, "fire", "wait 1");
	}

	protected static GameObject Trova(string nome) { return GameObject.Find(nome); }
	protected static T Di<T>(string nome) { return GameObject.Find(nome).GetComponent<T>(); }
	protected static GameObject InMano { get { return Di<interactor>("Player").oggettoInMano; } }
	protected static float Attenzione { set { Di<DisplayData>("Player").Attenzione = value; } }
	protected static string Copertina { get { return Di<Renderer>("Libro").material.GetTexture("_MainTex").name; } }
}
