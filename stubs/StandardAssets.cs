// Stand-ins for Unity's Standard Assets that the scripts use. Nothing moves or is drawn here: the
// host (the example's "look") walks and turns the player, and the bolt only keeps its target.
using UnityEngine;

namespace UnityStandardAssets.Characters.FirstPerson
{
	/// <summary>The player's walking and looking; the tables turn it off while the player concentrates.</summary>
	public class FirstPersonController : MonoBehaviour
	{
	}
}

/// <summary>The lightning effect drawn from the hand to target.</summary>
public class LightningBolt : MonoBehaviour
{
	public Transform target;
}
