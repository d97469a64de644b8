/*
 * Combines two potions placed on a mixing table into a new one. AttivaAzione runs only when both
 * drop slots report a held object; VerificaCombinazione then destroys the objects in the slots and
 * walks a fixed chain of name tests over the pair, spawning a prefab from Pozioni at PuntoSpawn.
 * ResettaOggetti then parents and tags the result and empties both slots. The PozioneNuova field
 * is the only state passed between the two private steps, so they must run in that order within
 * one call. Slot order matters: the pair is read as first slot, then second, and a swapped pair
 * can give a different result.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

/// <summary>
/// Unity component whose public fields are set in the Inspector; its work happens only when
/// something calls AttivaAzione, since Start does nothing.
/// </summary>
public class GestoreTavoloMiscelazione : MonoBehaviour,IInterazione
{
    /// <summary>
    /// The two input slots. VerificaCombinazione reads Punto1 as the row and Punto2 as the column
    /// of its recipe chain, so they are not interchangeable.
    /// </summary>
    public DropableManager Punto1, Punto2;
    /// <summary>
    /// Supplies the spawn position and rotation for new potions, and its first child becomes their
    /// parent, so it must have at least one child or GetChild throws in ResettaOggetti.
    /// </summary>
    public DropableManager PuntoSpawn;
    /// <summary>
    /// Carries the spawned potion from VerificaCombinazione to ResettaOggetti within one
    /// AttivaAzione call; it stays null when the matching branch does not assign it.
    /// </summary>
    private GameObject PozioneNuova = null;

    /// <summary>
    /// Indexed from 0 to 7 by the recipe chain, so it needs at least eight prefabs or the branches
    /// using the higher indices throw ArgumentOutOfRangeException.
    /// </summary>
    public List<GameObject> Pozioni = new List<GameObject>();

    private void Start()
    {
    }


    /// <summary>
    /// Runs one mix: it checks both slots, then VerificaCombinazione reads the slot names, and only
    /// afterwards does ResettaOggetti clear them. Reversing the last two calls would leave
    /// VerificaCombinazione reading null.
    /// </summary>
    public void AttivaAzione()
    {
        // Without this guard VerificaCombinazione would read the name of a null object in the
        // first branch test.
        if (Punto1.OggettoContenuto == null || Punto2.OggettoContenuto == null) return; //servono due pozioni
        VerificaCombinazione();
        ResettaOggetti();

    }


    /// <summary>
    /// Finishes a mix by moving the stored result under PuntoSpawn and emptying both slots, so the
    /// next AttivaAzione call returns early until two new potions are dropped.
    /// </summary>
    private void ResettaOggetti()
    {
        if (PozioneNuova != null)
        {
            // Assigning transform.parent keeps the world position, so the potion stays where it
            // was instantiated at PuntoSpawn and becomes a child of that point's first child.
            PozioneNuova.transform.parent = PuntoSpawn.transform.GetChild(0).transform;
            // Unity throws if this tag is not defined in the project's tag list.
            PozioneNuova.tag = "pikable";
        }
        // Clearing the slots happens even when no recipe matched, so the destroyed inputs are
        // never referenced again.
        Punto1.OggettoContenuto = null;
        Punto2.OggettoContenuto = null;
    }


    /// <summary>
    /// Consumes both inputs first, then takes the first matching branch of an if/else chain. Each
    /// branch tests whether the slot names contain a colour key, and the chain is grouped by the
    /// Punto1 colour. Example: Blu in Punto1 and Rossa in Punto2 stops at the Blu–Rossa branch and
    /// spawns Pozioni[3] named "PozioneViola". Swapped, Rossa in Punto1 and Blu in Punto2, it stops
    /// at the Rossa–Blu branch and spawns Pozioni[1] instead. If neither name contains a key, no
    /// branch runs and the inputs are simply gone.
    /// </summary>
    private void VerificaCombinazione()
    {
        // Resetting here stops a potion from an earlier mix from being reparented again when this
        // call takes a branch that does not assign PozioneNuova.
        PozioneNuova = null;
        // Destroy is deferred to the end of the frame, so the potions in the slots still exist
        // when the name checks below read them. This works only if each slot holds its potion two
        // levels deep, under its first child; AttivaAzione comes here only with both slots full.
        Destroy(Punto1.transform.GetChild(0).GetChild(0).gameObject);
        Destroy(Punto2.transform.GetChild(0).GetChild(0).gameObject);
        // Only this branch and the next two store their instance in PozioneNuova. The later
        // branches spawn at PuntoSpawn but are not reparented or tagged by ResettaOggetti.
        if (Punto1.OggettoContenuto.name.Contains("PozioneBlu") && Punto2.OggettoContenuto.name.Contains("PozioneBlu"))
        {
            //Pozione Blu 
            PozioneNuova=Instantiate(Pozioni[0], PuntoSpawn.transform.position, PuntoSpawn.transform.rotation);
            // Instantiate gives the copy the prefab name plus "(Clone)", and this line overwrites
            // that name with the colour key the branch tests look for.
            PozioneNuova.name = "PozioneBlu";
        }

        else if (Punto1.OggettoContenuto.name.Contains("PozioneBlu") && Punto2.OggettoContenuto.name.Contains("PozioneRossa"))
        {
            //viola
            PozioneNuova = Instantiate(Pozioni[3], PuntoSpawn.transform.position, PuntoSpawn.transform.rotation);
            // Within the Blu row the result depends on Punto2: Rossa gives index 3 and Gialla
            // gives index 4, while most other partners give index 0.
            PozioneNuova.name = "PozioneViola";
        }
        else if (Punto1.OggettoContenuto.name.Contains("PozioneBlu") && Punto2.OggettoContenuto.name.Contains("PozioneGialla"))
        {
            //verde
            PozioneNuova = Instantiate(Pozioni[4], PuntoSpawn.transform.position, PuntoSpawn.transform.rotation);
            // Named "PozioneVerde" so that, once dropped into a slot, it matches the Verde
            // branches of the chain.
            PozioneNuova.name = "PozioneVerde";
        }
        else if (Punto1.OggettoContenuto.name.Contains("PozioneBlu") && Punto2.OggettoContenuto.name.Contains("PozioneViola"))
        {
            // Blu with Viola, Verde, Bianca or Nera all spawn Pozioni[0], the same prefab as Blu
            // with Blu.
            Instantiate(Pozioni[0], PuntoSpawn.transform.position, PuntoSpawn.transform.rotation);
        }
        else if (Punto1.OggettoContenuto.name.Contains("PozioneBlu") && Punto2.OggettoContenuto.name.Contains("PozioneVerde"))
        {
            Instantiate(Pozioni[0], PuntoSpawn.transform.position, PuntoSpawn.transform.rotation);
        }
        else if (Punto1.OggettoContenuto.name.Contains("PozioneBlu") && Punto2.OggettoContenuto.name.Contains("PozioneArancio"))
        {
        }
        else if (Punto1.OggettoContenuto.name.Contains("PozioneBlu") && Punto2.OggettoContenuto.name.Contains("PozioneBianca"))
        {
            // The empty branch just above this one ends the chain for Blu with Arancio: nothing
            // spawns, even though both inputs were already destroyed.
            Instantiate(Pozioni[0], PuntoSpawn.transform.position, PuntoSpawn.transform.rotation);
        }
        else if (Punto1.OggettoContenuto.name.Contains("PozioneBlu") && Punto2.OggettoContenuto.name.Contains("PozioneNera"))
        {
            Instantiate(Pozioni[0], PuntoSpawn.transform.position, PuntoSpawn.transform.rotation);
        }


        else if (Punto1.OggettoContenuto.name.Contains("PozioneRossa") && Punto2.OggettoContenuto.name.Contains("PozioneBlu"))
        {
            // Every non-empty branch in the Rossa row spawns Pozioni[1], whatever Punto2 holds.
            // Rossa with Verde is the empty exception and spawns nothing.
            Instantiate(Pozioni[1], PuntoSpawn.transform.position, PuntoSpawn.transform.rotation);
        }
        else if (Punto1.OggettoContenuto.name.Contains("PozioneRossa") && Punto2.OggettoContenuto.name.Contains("PozioneRossa"))
        {
            Instantiate(Pozioni[1], PuntoSpawn.transform.position, PuntoSpawn.transform.rotation);
        }
        else if (Punto1.OggettoContenuto.name.Contains("PozioneRossa") && Punto2.OggettoContenuto.name.Contains("PozioneGialla"))
        {
            Instantiate(Pozioni[1], PuntoSpawn.transform.position, PuntoSpawn.transform.rotation);
        }
        else if (Punto1.OggettoContenuto.name.Contains("PozioneRossa") && Punto2.OggettoContenuto.name.Contains("PozioneViola"))
        {
            Instantiate(Pozioni[1], PuntoSpawn.transform.position, PuntoSpawn.transform.rotation);
        }
        else if (Punto1.OggettoContenuto.name.Contains("PozioneRossa") && Punto2.OggettoContenuto.name.Contains("PozioneVerde"))
        {
        }
        else if (Punto1.OggettoContenuto.name.Contains("PozioneRossa") && Punto2.OggettoContenuto.name.Contains("PozioneArancio"))
        {
            Instantiate(Pozioni[1], PuntoSpawn.transform.position, PuntoSpawn.transform.rotation);
        }
        else if (Punto1.OggettoContenuto.name.Contains("PozioneRossa") && Punto2.OggettoContenuto.name.Contains("PozioneBianca"))
        {
            Instantiate(Pozioni[1], PuntoSpawn.transform.position, PuntoSpawn.transform.rotation);
        }
        else if (Punto1.OggettoContenuto.name.Contains("PozioneRossa") && Punto2.OggettoContenuto.name.Contains("PozioneNera"))
        {
            Instantiate(Pozioni[1], PuntoSpawn.transform.position, PuntoSpawn.transform.rotation);
        }

        
        else if (Punto1.OggettoContenuto.name.Contains("PozioneGialla") && Punto2.OggettoContenuto.name.Contains("PozioneBlu"))
        {
            // The Gialla row always yields Pozioni[2], except for Gialla with Viola, whose branch
            // is empty.
            Instantiate(Pozioni[2], PuntoSpawn.transform.position, PuntoSpawn.transform.rotation);
        }
        else if (Punto1.OggettoContenuto.name.Contains("PozioneGialla") && Punto2.OggettoContenuto.name.Contains("PozioneRossa"))
        {
            Instantiate(Pozioni[2], PuntoSpawn.transform.position, PuntoSpawn.transform.rotation);
        }
        else if (Punto1.OggettoContenuto.name.Contains("PozioneGialla") && Punto2.OggettoContenuto.name.Contains("PozioneGialla"))
        {
            Instantiate(Pozioni[2], PuntoSpawn.transform.position, PuntoSpawn.transform.rotation);
        }
        else if (Punto1.OggettoContenuto.name.Contains("PozioneGialla") && Punto2.OggettoContenuto.name.Contains("PozioneViola"))
        {
        }
        else if (Punto1.OggettoContenuto.name.Contains("PozioneGialla") && Punto2.OggettoContenuto.name.Contains("PozioneVerde"))
        {
            Instantiate(Pozioni[2], PuntoSpawn.transform.position, PuntoSpawn.transform.rotation);
        }
        else if (Punto1.OggettoContenuto.name.Contains("PozioneGialla") && Punto2.OggettoContenuto.name.Contains("PozioneArancio"))
        {
            Instantiate(Pozioni[2], PuntoSpawn.transform.position, PuntoSpawn.transform.rotation);
        }
        else if (Punto1.OggettoContenuto.name.Contains("PozioneGialla") && Punto2.OggettoContenuto.name.Contains("PozioneBianca"))
        {
            Instantiate(Pozioni[2], PuntoSpawn.transform.position, PuntoSpawn.transform.rotation);
        }
        else if (Punto1.OggettoContenuto.name.Contains("PozioneGialla") && Punto2.OggettoContenuto.name.Contains("PozioneNera"))
        {
            Instantiate(Pozioni[2], PuntoSpawn.transform.position, PuntoSpawn.transform.rotation);
        }

        
        else if (Punto1.OggettoContenuto.name.Contains("PozioneViola") && Punto2.OggettoContenuto.name.Contains("PozioneBlu"))
        {
            // The Viola row yields Pozioni[3], and its empty branches for Verde and Arancio spawn
            // nothing.
            Instantiate(Pozioni[3], PuntoSpawn.transform.position, PuntoSpawn.transform.rotation);
        }
        else if (Punto1.OggettoContenuto.name.Contains("PozioneViola") && Punto2.OggettoContenuto.name.Contains("PozioneRossa"))
        {
            Instantiate(Pozioni[3], PuntoSpawn.transform.position, PuntoSpawn.transform.rotation);
        }
        else if (Punto1.OggettoContenuto.name.Contains("PozioneViola") && Punto2.OggettoContenuto.name.Contains("PozioneGialla"))
        {
            Instantiate(Pozioni[3], PuntoSpawn.transform.position, PuntoSpawn.transform.rotation);
        }
        else if (Punto1.OggettoContenuto.name.Contains("PozioneViola") && Punto2.OggettoContenuto.name.Contains("PozioneViola"))
        {
            Instantiate(Pozioni[3], PuntoSpawn.transform.position, PuntoSpawn.transform.rotation);
        }
        else if (Punto1.OggettoContenuto.name.Contains("PozioneViola") && Punto2.OggettoContenuto.name.Contains("PozioneVerde"))
        {
        }
        else if (Punto1.OggettoContenuto.name.Contains("PozioneViola") && Punto2.OggettoContenuto.name.Contains("PozioneArancio"))
        {
        }
        else if (Punto1.OggettoContenuto.name.Contains("PozioneViola") && Punto2.OggettoContenuto.name.Contains("PozioneBianca"))
        {
            Instantiate(Pozioni[3], PuntoSpawn.transform.position, PuntoSpawn.transform.rotation);
        }
        else if (Punto1.OggettoContenuto.name.Contains("PozioneViola") && Punto2.OggettoContenuto.name.Contains("PozioneNera"))
        {
            Instantiate(Pozioni[3], PuntoSpawn.transform.position, PuntoSpawn.transform.rotation);
        }

 
        else if (Punto1.OggettoContenuto.name.Contains("PozioneVerde") && Punto2.OggettoContenuto.name.Contains("PozioneBlu"))
        {
           // The Verde row yields Pozioni[4], except for Verde with Arancio, which is empty.
           Instantiate(Pozioni[4], PuntoSpawn.transform.position, PuntoSpawn.transform.rotation);
        }
        else if (Punto1.OggettoContenuto.name.Contains("PozioneVerde") && Punto2.OggettoContenuto.name.Contains("PozioneRossa"))
        {
           Instantiate(Pozioni[4], PuntoSpawn.transform.position, PuntoSpawn.transform.rotation);
        }
        else if (Punto1.OggettoContenuto.name.Contains("PozioneVerde") && Punto2.OggettoContenuto.name.Contains("PozioneGialla"))
        {
            Instantiate(Pozioni[4], PuntoSpawn.transform.position, PuntoSpawn.transform.rotation);
        }
        else if (Punto1.OggettoContenuto.name.Contains("PozioneVerde") && Punto2.OggettoContenuto.name.Contains("PozioneViola"))
        {
            Instantiate(Pozioni[4], PuntoSpawn.transform.position, PuntoSpawn.transform.rotation);
        }
        else if (Punto1.OggettoContenuto.name.Contains("PozioneVerde") && Punto2.OggettoContenuto.name.Contains("PozioneVerde"))
        {
            Instantiate(Pozioni[4], PuntoSpawn.transform.position, PuntoSpawn.transform.rotation);
        }
        else if (Punto1.OggettoContenuto.name.Contains("PozioneVerde") && Punto2.OggettoContenuto.name.Contains("PozioneArancio"))
        {
        }
        else if (Punto1.OggettoContenuto.name.Contains("PozioneVerde") && Punto2.OggettoContenuto.name.Contains("PozioneBianca"))
        {
            Instantiate(Pozioni[4], PuntoSpawn.transform.position, PuntoSpawn.transform.rotation);
        }
        else if (Punto1.OggettoContenuto.name.Contains("PozioneVerde") && Punto2.OggettoContenuto.name.Contains("PozioneNera"))
        {
            Instantiate(Pozioni[4], PuntoSpawn.transform.position, PuntoSpawn.transform.rotation);
        }
        
        //arancio
         else if (Punto1.OggettoContenuto.name.Contains("PozioneArancio") && Punto2.OggettoContenuto.name.Contains("PozioneBlu"))
        {
          // All eight Arancio branches spawn Pozioni[5], so Arancio in Punto1 always produces
          // something. The reverse pairs with Blu, Viola or Verde in Punto1 do not.
          Instantiate(Pozioni[5], PuntoSpawn.transform.position, PuntoSpawn.transform.rotation);
        }
        else if (Punto1.OggettoContenuto.name.Contains("PozioneArancio") && Punto2.OggettoContenuto.name.Contains("PozioneRossa"))
        {
            Instantiate(Pozioni[5], PuntoSpawn.transform.position, PuntoSpawn.transform.rotation);
        }
        else if (Punto1.OggettoContenuto.name.Contains("PozioneArancio") && Punto2.OggettoContenuto.name.Contains("PozioneGialla"))
        {
            Instantiate(Pozioni[5], PuntoSpawn.transform.position, PuntoSpawn.transform.rotation);
        }
        else if (Punto1.OggettoContenuto.name.Contains("PozioneArancio") && Punto2.OggettoContenuto.name.Contains("PozioneViola"))
        {
            Instantiate(Pozioni[5], PuntoSpawn.transform.position, PuntoSpawn.transform.rotation);
        }
        else if (Punto1.OggettoContenuto.name.Contains("PozioneArancio") && Punto2.OggettoContenuto.name.Contains("PozioneVerde"))
        {
            Instantiate(Pozioni[5], PuntoSpawn.transform.position, PuntoSpawn.transform.rotation);
        }
        else if (Punto1.OggettoContenuto.name.Contains("PozioneArancio") && Punto2.OggettoContenuto.name.Contains("PozioneArancio"))
        {
            Instantiate(Pozioni[5], PuntoSpawn.transform.position, PuntoSpawn.transform.rotation);
        }
        else if (Punto1.OggettoContenuto.name.Contains("PozioneArancio") && Punto2.OggettoContenuto.name.Contains("PozioneBianca"))
        {
            Instantiate(Pozioni[5], PuntoSpawn.transform.position, PuntoSpawn.transform.rotation);
        }
        else if (Punto1.OggettoContenuto.name.Contains("PozioneArancio") && Punto2.OggettoContenuto.name.Contains("PozioneNera"))
        {
            Instantiate(Pozioni[5], PuntoSpawn.transform.position, PuntoSpawn.transform.rotation);
        }

        else if (Punto1.OggettoContenuto.name.Contains("PozioneBianca") && Punto2.OggettoContenuto.name.Contains("PozioneBlu"))
        {
            // The Bianca row yields Pozioni[6], except that Bianca with Nera ends in the empty
            // branch marked as producing nothing.
            Instantiate(Pozioni[6], PuntoSpawn.transform.position, PuntoSpawn.transform.rotation);
        }
        else if (Punto1.OggettoContenuto.name.Contains("PozioneBianca") && Punto2.OggettoContenuto.name.Contains("PozioneRossa"))
        {
            Instantiate(Pozioni[6], PuntoSpawn.transform.position, PuntoSpawn.transform.rotation);
        }
        else if (Punto1.OggettoContenuto.name.Contains("PozioneBianca") && Punto2.OggettoContenuto.name.Contains("PozioneGialla"))
        {
            Instantiate(Pozioni[6], PuntoSpawn.transform.position, PuntoSpawn.transform.rotation);
        }
        else if (Punto1.OggettoContenuto.name.Contains("PozioneBianca") && Punto2.OggettoContenuto.name.Contains("PozioneViola"))
        {
            Instantiate(Pozioni[6], PuntoSpawn.transform.position, PuntoSpawn.transform.rotation);
        }
        else if (Punto1.OggettoContenuto.name.Contains("PozioneBianca") && Punto2.OggettoContenuto.name.Contains("PozioneVerde"))
        {
            Instantiate(Pozioni[6], PuntoSpawn.transform.position, PuntoSpawn.transform.rotation);
        }
        else if (Punto1.OggettoContenuto.name.Contains("PozioneBianca") && Punto2.OggettoContenuto.name.Contains("PozioneArancio"))
        {
            Instantiate(Pozioni[6], PuntoSpawn.transform.position, PuntoSpawn.transform.rotation);
        }
        else if (Punto1.OggettoContenuto.name.Contains("PozioneBianca") && Punto2.OggettoContenuto.name.Contains("PozioneBianca"))
        {
            Instantiate(Pozioni[6], PuntoSpawn.transform.position, PuntoSpawn.transform.rotation);
        }
        else if (Punto1.OggettoContenuto.name.Contains("PozioneBianca") && Punto2.OggettoContenuto.name.Contains("PozioneNera"))
        {
           //Niente
        }
        
        
        else if (Punto1.OggettoContenuto.name.Contains("PozioneNera") && Punto2.OggettoContenuto.name.Contains("PozioneBlu"))
        {
            // All eight Nera branches use Pozioni[7], the highest index in the chain, which is
            // what requires Pozioni to hold eight entries.
            Instantiate(Pozioni[7], PuntoSpawn.transform.position, PuntoSpawn.transform.rotation);
        }
        else if (Punto1.OggettoContenuto.name.Contains("PozioneNera") && Punto2.OggettoContenuto.name.Contains("PozioneRossa"))
        {
            Instantiate(Pozioni[7], PuntoSpawn.transform.position, PuntoSpawn.transform.rotation);
        }
        else if (Punto1.OggettoContenuto.name.Contains("PozioneNera") && Punto2.OggettoContenuto.name.Contains("PozioneGialla"))
        {
            Instantiate(Pozioni[7], PuntoSpawn.transform.position, PuntoSpawn.transform.rotation);
        }
        else if (Punto1.OggettoContenuto.name.Contains("PozioneNera") && Punto2.OggettoContenuto.name.Contains("PozioneViola"))
        {
            Instantiate(Pozioni[7], PuntoSpawn.transform.position, PuntoSpawn.transform.rotation);
        }
        else if (Punto1.OggettoContenuto.name.Contains("PozioneNera") && Punto2.OggettoContenuto.name.Contains("PozioneVerde"))
        {
            Instantiate(Pozioni[7], PuntoSpawn.transform.position, PuntoSpawn.transform.rotation);
        }
        else if (Punto1.OggettoContenuto.name.Contains("PozioneNera") && Punto2.OggettoContenuto.name.Contains("PozioneArancio"))
        {
            Instantiate(Pozioni[7], PuntoSpawn.transform.position, PuntoSpawn.transform.rotation);
        }
        else if (Punto1.OggettoContenuto.name.Contains("PozioneNera") && Punto2.OggettoContenuto.name.Contains("PozioneBianca"))
        {
            Instantiate(Pozioni[7], PuntoSpawn.transform.position, PuntoSpawn.transform.rotation);
        }
        else if (Punto1.OggettoContenuto.name.Contains("PozioneNera") && Punto2.OggettoContenuto.name.Contains("PozioneNera"))
        {
            Instantiate(Pozioni[7], PuntoSpawn.transform.position, PuntoSpawn.transform.rotation);
        }



    }
}
