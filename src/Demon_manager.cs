/*
 * Plays a spawn clip, then stages particle emission over time: all three systems start at zero,
 * stay off for 22 seconds, then ramp linearly to their configured rates over firstLavaDuration.
 * Next, a second clip plays once, Demon is activated and, over secondLavaDuration, grows from 0.3
 * to 1.5 scale while emission falls to half.
 */
using UnityEngine;

public class Demon_manager : MonoBehaviour {

	[SerializeField]
	private float firstLavaDuration;
	[SerializeField]
	private float secondLavaDuration;
	[SerializeField]
	private ParticleSystem par1; 
	[SerializeField]
	private ParticleSystem par2; 
	[SerializeField]
	private ParticleSystem par3; 
	[SerializeField]
	private GameObject Demon; 

	private float primocounter;
	private float counterLava;
	private float seconCounterLava;
	private float par1emission;
	private float par2emission;
	private float par3emission;
	private bool ones;

	[SerializeField]
	private AudioClip nascita;
	[SerializeField]
	private AudioClip urlo;
	[SerializeField]
	private AudioClip fine;

	void Start () {
	
		ones = false;

		primocounter = 0;
		counterLava = 0;
		seconCounterLava = 0;

		// Captures the rates set in the Inspector as ramp targets before zeroing them.
		par1emission = par1.emissionRate;
		par2emission = par2.emissionRate;
		par3emission = par3.emissionRate;


		par1.emissionRate = 0;
		par2.emissionRate = 0;
		par3.emissionRate = 0;

		GetComponent<AudioSource> ().PlayOneShot (nascita);
	}


	void Update () {

		primocounter += Time.deltaTime;

		if(primocounter <= 22 )
		{
		}
		else if (counterLava < firstLavaDuration) 
		{
			counterLava += Time.deltaTime;

			par1.emissionRate = Mathf.Lerp (0, par1emission, counterLava / firstLavaDuration);
			par2.emissionRate = Mathf.Lerp (0, par2emission, counterLava / firstLavaDuration);
			par3.emissionRate = Mathf.Lerp (0, par3emission, counterLava / firstLavaDuration);

		} 
		else 
		{


			// The ones flag keeps the second clip from playing again on later frames.
			if (!ones) 
			{
				GetComponent<AudioSource> ().PlayOneShot (urlo);
				ones = true;

			}

			seconCounterLava += Time.deltaTime;
			if (Demon.activeInHierarchy == false) 
				Demon.SetActive (true);

			// Past ratio 1, scale and rates keep their last lerped values; with secondLavaDuration
			// 4, at 2 seconds scale is 0.9 and rates are three quarters.
			if (seconCounterLava / secondLavaDuration <= 1) 
			{
				

				Demon.transform.localScale = Vector3.Lerp (new Vector3(0.3f,0.3f,0.3f), new Vector3(1.5f,1.5f,1.5f), seconCounterLava / secondLavaDuration);

				par1.emissionRate = Mathf.Lerp (par1emission, par1emission/2, seconCounterLava / secondLavaDuration);
				par2.emissionRate = Mathf.Lerp (par2emission, par2emission/2, seconCounterLava / secondLavaDuration);
				par3.emissionRate = Mathf.Lerp (par3emission, par3emission/2, seconCounterLava / secondLavaDuration);

			}
		}
	}
}
