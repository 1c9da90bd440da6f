/*
 * Declares two delegate types with identical sender-and-EventArgs signatures under different
 * names.
 */
using UnityEngine;

public delegate void PostSucceededEventHandler(System.Object source, System.EventArgs args);

public delegate void OnPostSucceededEventHandler(object source, System.EventArgs args);
