/*
 * Holds one inspector flag, useTransition, which defaults to true.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ButtonTransition : MonoBehaviour
{
    public bool useTransition = true;
}
