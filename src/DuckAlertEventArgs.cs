/*
 * Declares a handler delegate and the empty EventArgs subclass it receives, which carries no data.
 */
using UnityEngine;

public delegate void DuckAlertEventHandler (object sender, DuckAlertEventArgs e);

public class DuckAlertEventArgs : System.EventArgs
{
}
