using UnityEngine;

/// <summary>Base of LastBoss (and presumably MainChar): a Puppet-driven MonoBehaviour with an x coordinate.</summary>
public class Base : MonoBehaviour
{
	public Puppet pup;
	public float x { get => throw null; set => throw null; }
	public float y { get => throw null; set => throw null; }
}
