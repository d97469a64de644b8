using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The mortar: it holds the ingredients set in it, in order; pickableManager lets in three at
/// most, and GestoreTavoloPestello consumes them.
/// </summary>
public class DropableMortar : MonoBehaviour {

	public List<GameObject> OggettoContenuto = new List<GameObject>(); //ingredienti nel mortaio

	public void AggiornaDropable(GameObject NuovoIngrediente){
		OggettoContenuto.Add(NuovoIngrediente);
	}
}
