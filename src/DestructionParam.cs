/*
 * Lists two options, Distance and Time, with implicit values 0 and 1.
 */
using UnityEngine;

public enum DestructionParam
{
	Distance, Time
}
