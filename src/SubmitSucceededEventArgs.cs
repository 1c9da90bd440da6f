/*
 * Declares a handler delegate and the empty EventArgs subclass it receives, which carries no data.
 */
using UnityEngine;

public delegate void SubmitSucceededEventHandler (object sender, SubmitSucceededEventArgs e);

public class SubmitSucceededEventArgs : System.EventArgs
{
}
