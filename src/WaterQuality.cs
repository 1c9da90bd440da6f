/*
 * Values rise with quality, Low 0, Medium 1, High 2, though the members are declared in reverse
 * order.
 */
using UnityEngine;

public enum WaterQuality
{
	High = 2,
	Medium = 1,
	Low = 0
}
