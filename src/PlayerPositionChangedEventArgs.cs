/*
 * Declares a handler delegate and the empty EventArgs subclass it receives, which carries no data.
 */
using UnityEngine;

public delegate void PlayerPositionChangedEventHandler (object sender, PlayerPositionChangedEventArgs e);

public class PlayerPositionChangedEventArgs : System.EventArgs
{
}
