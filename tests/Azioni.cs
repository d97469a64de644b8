/*
 * Drives the room through player commands and game-time waits, one xUnit test per action, and
 * checks the scene by object names, materials, parents and console output. The Azioni tests start
 * from the room NellaStanza builds, place items with Posa and advance time with Gioca, so waits in
 * seconds set how many 1/60 s frames run. AttenzioneDalCasco builds the room itself and acts as
 * the TCP server that DisplayData connects to.
 */
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;
using Xunit;

/// <summary>What the player does, one test each, played in the example's room.</summary>
public class Azioni : NellaStanza
{
	[Fact]
	public void MirareEvidenziaEDistogliereRipristina()
	{
		// Looking swaps the target's material for the one named Evidenziato; looking elsewhere
		// puts back the original, here named like the object.
		Gioca("look Bacche");
		Assert.Equal("Evidenziato", Di<Renderer>("Bacche").material.name);
		Gioca("look Supporto");
		Assert.Equal("Bacche", Di<Renderer>("Bacche").material.name);
		Assert.Equal("Evidenziato", Di<Renderer>("Supporto").material.name);
		// A selectableManager on an object with no Renderer: there is no assertion after
		// highlight, so the test passes as long as that call does not throw.
		selectableManager senzaRenderer = new GameObject("Fumo").AddComponent<selectableManager>();
		senzaRenderer.matHighLighted = new Material("Evidenziato");
		Engine.Frame(Passo);
		senzaRenderer.highlight();
	}

	[Fact]
	public void FireRaccoglieInManoColFulmineEIlSuono()
	{
		// Fire only starts the pickup: the bolt aims at the object and its particles turn on; the
		// move into the hand is checked a second later.
		Gioca("look Bacche", "fire");
		Assert.Equal("Bacche", Di<LightningBolt>("Fulmine").target.name);
		Assert.True(Di<ParticleRenderer>("Fulmine").enabled);
		Gioca("wait 1");
		Assert.Equal("mano", Trova("Bacche").transform.parent.name);
		Assert.Equal("Bacche", InMano.name);
		Assert.False(Di<ParticleRenderer>("Fulmine").enabled);
		Assert.Contains("sound: Raccogli", Uscita.ToString());
	}

	[Fact]
	public void SiPosaSulSupportoESiRiprende()
	{
		Posa("Gemma", "Supporto");
		GameObject gemma = Trova("Gemma");
		Assert.Equal("Appoggio", gemma.transform.parent.name);
		Assert.Equal(gemma, Di<DropableManager>("Supporto").OggettoContenuto);
		Assert.Null(InMano);
		Gioca("look Supporto", "fire", "wait 1");
		Assert.Equal(gemma, InMano);
		Assert.Equal("mano", gemma.transform.parent.name);
	}

	[Fact]
	public void BGettaCioCheEInMano()
	{
		Gioca("look Bacche", "fire", "wait 1");
		GameObject bacche = InMano;
		Gioca("b");
		// Uses the == operator the stub overloads, under which a destroyed object equals null;
		// Assert.Null would test the reference only.
		Assert.True(bacche == null);
		Assert.Null(InMano);
	}

	[Fact]
	public void IlMortaioDaLaRicettaSulSuoSupporto()
	{
		Posa("Bacche", "Mortaio");
		Gioca("look TavoloPestello", "fire");
		Assert.Equal("Infuso", Di<DropableManager>("SpawnPestello").OggettoContenuto.name);
		Assert.Null(Trova("Bacche"));
		Gioca("look SpawnPestello", "fire", "wait 1");
		Assert.Equal("Infuso", InMano.name);
	}

	[Fact]
	public void IlTavoloDiMiscelazioneDaIlRisultatoDelSuoRamo()
	{
		Posa("PozioneBlu", "Miscela1");
		Gioca("look TavoloMiscelazione", "fire", "wait 1");
		Assert.Equal(Trova("PozioneBlu"), Di<DropableManager>("Miscela1").OggettoContenuto);
		Posa("PozioneGialla", "Miscela2");
		Gioca("look TavoloMiscelazione", "fire");
		GameObject verde = Trova("PozioneVerde");
		Assert.Equal(Trova("SpawnMiscela").transform.GetChild(0), verde.transform.parent);
		Assert.Null(Trova("PozioneBlu"));
		Gioca("look PozioneVerde", "fire", "wait 1");
		Assert.Equal(verde, InMano);
	}

	[Fact]
	public void IlCombinatoreColoriChiedeAttenzioneEDaIlColore()
	{
		Posa("PozioneRosso", "Combina1");
		Posa("PozioneGiallo", "Combina2");
		Attenzione = 90;
		Gioca("look CombinatoreColori", "fire", "wait 1");
		Assert.False(Di<FirstPersonController>("Player").enabled);
		Assert.False(Di<interactor>("Player").enabled);
		Gioca("wait 21");
		Assert.True(Di<FirstPersonController>("Player").enabled);
		Assert.Equal(Trova("SpawnCombina").transform.GetChild(0), Trova("PozioneArancio").transform.parent);
		Assert.Null(Trova("PozioneRosso"));
	}

	[Fact]
	public void IlLibroMostraLaMissioneEFireLoApreELoChiude()
	{
		Assert.Equal("Missione1", Copertina);
		Assert.Equal("Gemma", Di<GestorePentacolo>("Pentacolo").OggettiRichiesti[0].OggettoRichiesto.name);
		Gioca("look Libro", "fire");
		Assert.True(Di<Animator>("Leggio").GetBool("opening"));
		Gioca("fire");
		Assert.False(Di<Animator>("Leggio").GetBool("opening"));
	}

	[Fact]
	public void LOffertaGiustaEIlGiocoMentaleVintoDannoLaMissioneSuccessiva()
	{
		Posa("Gemma", "Punta1");
		Posa("Candela", "Punta2");
		// 40 wins the mental game here, while Regole shows 39 losing it.
		Attenzione = 40;
		Gioca("look Pentacolo", "fire");
		Assert.NotNull(Trova("Fiamma"));
		Gioca("wait 10.5");
		Assert.Null(Trova("Fiamma"));
		Assert.Equal("Missione2", Copertina);
		Assert.Equal("Teschio", Di<GestorePentacolo>("Pentacolo").OggettiRichiesti[0].OggettoRichiesto.name);
		Assert.True(Di<interactor>("Player").enabled);
		Assert.Null(Trova("Demone"));
		Posa("Teschio", "Punta3");
		Gioca("look Pentacolo", "fire", "wait 10.5");
		Assert.DoesNotContain("Exception", Uscita.ToString());
		Assert.Equal("Missione2", Copertina);
	}

	[Fact]
	public void UnOffertaSbagliataEvocaIlDemoneCheSorge()
	{
		Posa("Candela", "Punta1");
		Gioca("look Pentacolo", "fire", "wait 21");
		Assert.Contains("sound: Nascita", Uscita.ToString());
		Assert.Equal(0, Di<ParticleSystem>("Lava1").emissionRate);
		Assert.Null(Trova("Demon"));
		// The demon is still absent 21 s after the fire but present 17 s later, by which time Urlo
		// has played and the lava emits 5.
		Gioca("wait 17");
		Assert.Contains("sound: Urlo", Uscita.ToString());
		Assert.Equal(1.5, Trova("Demon").transform.localScale.x, 0.02);
		Assert.Equal(5, Di<ParticleSystem>("Lava1").emissionRate, 0.1);
	}

	[Fact]
	public void IlBersaglioAspettaSiMuoveETorna()
	{
		float partenza = Trova("Bersaglio").transform.position.z;
		// Each command gets one frame plus the frames of its wait, so the target holds still about
		// 2.9 s, moves 12 along z, then returns.
		Gioca("wait 2.9");
		Assert.Equal(partenza, Trova("Bersaglio").transform.position.z);
		Gioca("wait 1");
		Assert.Equal(partenza + 12, Trova("Bersaglio").transform.position.z, 0.5);
		Gioca("wait 3.6");
		Assert.Equal(partenza, Trova("Bersaglio").transform.position.z, 0.5);
	}
}

public class AttenzioneDalCasco
{
	[Fact]
	public void DisplayDataLeggeLAttenzioneDaThinkGearConnector()
	{
		// This class does not derive from NellaStanza, so it silences the console and builds the
		// room itself.
		System.Console.SetOut(new StringWriter());
		// Port 0 lets the system pick a free port, read back below and written into the reader's
		// porta field before its first frame.
		TcpListener connettore = new TcpListener(IPAddress.Loopback, 0);
		connettore.Start();
		Stanza.Costruisci();
		DisplayData lettore = GameObject.Find("Player").GetComponent<DisplayData>();
		Stanza.Imposta(lettore, "porta", ((IPEndPoint)connettore.LocalEndpoint).Port);
		Engine.Frame(NellaStanza.Passo);
		using TcpClient cuffia = connettore.AcceptTcpClient();
		NetworkStream flusso = cuffia.GetStream();
		byte[] richiesta = new byte[256];
		Assert.Contains("\"format\": \"Json\"", Encoding.ASCII.GetString(richiesta, 0, flusso.Read(richiesta, 0, richiesta.Length)));
		// Two whole records end in carriage returns and a third is cut short; the reader must take
		// 73 from the first and still hold it after the fragment.
		flusso.Write(Encoding.ASCII.GetBytes("{\"eSense\":{\"attention\":73,\"meditation\":20},\"poorSignalLevel\":0}\r{\"blinkStrength\":40}\r{\"eSense\":{\"atte"));
		// Polls for at most about 2 s, 200 rounds of 10 ms each followed by a frame, until the
		// value arrives.
		for (int i = 0; i < 200 && lettore.Attenzione != 73; i++)
		{
			Thread.Sleep(10);
			Engine.Frame(NellaStanza.Passo);
		}
		Assert.Equal(73, lettore.Attenzione);
		connettore.Stop();
	}
}
