/*
 * Declares a delegate type taking a sender object and plain event arguments.
 */
using UnityEngine;

public delegate void AdCompletionEventHandler(System.Object sender, System.EventArgs e);
