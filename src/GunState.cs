/// <summary>
/// Idle is the ready state and comes first, so a gunState of 0 means ready.
/// </summary>
public enum GunState
{
	Idle,
	Empty
}
