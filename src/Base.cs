using UnityEngine;

/// <summary>Base of LastBoss and MainChar: a Puppet-driven MonoBehaviour with x and y from its position.</summary>
public class Base : MonoBehaviour
{
	public Puppet pup;
	public float x { get { return transform.position.x; } set { var p = transform.position; p.x = value; transform.position = p; } }
	public float y { get { return transform.position.y; } set { var p = transform.position; p.y = value; transform.position = p; } }

	protected virtual void Awake()
	{
		pup = GetComponent<Puppet>();
		if (!pup) pup = gameObject.AddComponent<Puppet>();
	}
}
