/*
 * Checks the rules under the player's actions: what supports and the mortar accept, how wrong
 * mixes and failed offerings end, and how colours, covers and missions are chosen.
 */
using UnityEngine;
using Xunit;
using Colori = GestoreCombinatoreColori.Colori;

/// <summary>The rules that what the player does rests on.</summary>
public class Regole : NellaStanza
{
	[Fact]
	public void UnSupportoOccupatoNonPrendeAltroMentreIlMortaioNePrendeTre()
	{
		Posa("Gemma", "Supporto");
		// The second placement fails: Candela stays in hand and the support shows its plain
		// material, not Evidenziato.
		Posa("Candela", "Supporto");
		Assert.Equal("Candela", InMano.name);
		Assert.Equal("Supporto", Di<Renderer>("Supporto").material.name);
		Gioca("b");
		// Four ingredients for a mortar that holds three: the fourth, Corallo, is left in hand.
		foreach (string ingrediente in new[] { "Zolfo", "Ambra", "Rubino", "Corallo" })
			Posa(ingrediente, "Mortaio");
		Assert.Equal(3, Di<DropableMortar>("Mortaio").OggettoContenuto.Count);
		Assert.Equal("Corallo", InMano.name);
	}

	[Fact]
	public void UnMiscuglioSbagliatoNelMortaioVieneConsumato()
	{
		Posa("Bacche", "Mortaio");
		Posa("Zolfo", "Mortaio");
		// This mix yields nothing: both ingredients are destroyed, the mortar empties and
		// SpawnPestello stays empty.
		Gioca("look TavoloPestello", "fire");
		Assert.Null(Trova("Bacche"));
		Assert.Null(Trova("Zolfo"));
		Assert.Empty(Di<DropableMortar>("Mortaio").OggettoContenuto);
		Assert.Null(Di<DropableManager>("SpawnPestello").OggettoContenuto);
	}

	[Fact]
	public void UnGiocoMentalePersoEvocaIlDemone()
	{
		Posa("Gemma", "Punta1");
		Posa("Candela", "Punta2");
		// One below the 40 that wins in Azioni: the demon comes, the flame goes and the mission
		// stays at Missione1.
		Attenzione = 39;
		Gioca("look Pentacolo", "fire", "wait 6.5");
		Assert.NotNull(Trova("Demone"));
		Assert.Null(Trova("Fiamma"));
		Assert.Equal("Missione1", Copertina);
		Assert.True(Di<interactor>("Player").enabled);
	}

	[Fact]
	public void UnPostoRichiestoRimastoVuotoEvocaIlDemone()
	{
		Posa("Gemma", "Punta1");
		Posa("Candela", "Punta2");
		// Takes Candela back off Punta2, then offers at once: the empty place is enough for the
		// demon, with no wait.
		Gioca("look Punta2", "fire", "wait 1", "look Pentacolo", "fire");
		Assert.NotNull(Trova("Demone"));
		Assert.Null(Trova("Fiamma"));
	}

	[Fact]
	public void LaLuceDelCombinatoreSegueLAttenzione()
	{
		Posa("PozioneRosso", "Combina1");
		Posa("PozioneGiallo", "Combina2");
		Attenzione = 60;
		// Five ticks of 12 by 4.5 s: 60 of 600 moves the offset from 1 to 0.95.
		Gioca("look CombinatoreColori", "fire", "wait 4.5");
		Assert.Equal(0.95, Di<Renderer>("EffettoLuce").material.GetTextureOffset("_MainTex").x, 0.001);
	}

	[Fact]
	public void LaTabellaDeiColoriDaMiscuglioStessoColoreONiente()
	{
		GestoreCombinatoreColori combinatore = Di<GestoreCombinatoreColori>("CombinatoreColori");
		Assert.Equal(Colori.viola, combinatore.getColore(Colori.blu, Colori.rosso));
		Assert.Equal(Colori.arancio, combinatore.getColore(Colori.giallo, Colori.rosso));
		Assert.Equal(Colori.giallo, combinatore.getColore(Colori.giallo, Colori.giallo));
		Assert.Equal(Colori.NO, combinatore.getColore(Colori.bianco, Colori.nero));
	}

	[Fact]
	public void UnaMissioneOltreLeCopertineLasciaLaCopertina()
	{
		libbro_texManager copertine = Di<libbro_texManager>("Tavolo_Libro");
		copertine.UpdateMission(3);
		copertine.UpdateMission(4);
		// Only the end is checked: after the call with 4 the cover still reads Missione4 and
		// nothing threw.
		Assert.Equal("Missione4", Copertina);
	}

	[Fact]
	public void MissioniCasualiEliminateTengonoLaLoroCopertinaFinoAllUltima()
	{
		GestoreLibro libro = Di<GestoreLibro>("Libro");
		libro.MissioniCasuali = true;
		libro.ElminaMissioniCompletata = true;
		// With the first mission removed, the next pick gives Teschio and the Missione2 cover, and
		// calling again keeps that cover.
		libro.Missioni.RemoveAt(0);
		libro.MissioneSuccessiva();
		Assert.Equal("Teschio", Di<GestorePentacolo>("Pentacolo").OggettiRichiesti[0].OggettoRichiesto.name);
		Assert.Equal("Missione2", Copertina);
		libro.MissioneSuccessiva();
		Assert.Equal("Missione2", Copertina);
	}
}
