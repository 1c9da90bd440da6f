/*
 * Requires fly, turn and die actions plus a readable, writable alive flag.
 */
using UnityEngine;

public interface IFlyable
{
	//Methods
	void Fly();
	void Turn();
	void Die();

	//Properties
	bool IsAlive{get; set;}
}
