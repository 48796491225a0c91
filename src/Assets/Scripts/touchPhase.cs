/// <summary>
/// Three stages of a touch: begun, held, and ended.
/// </summary>
public enum touchPhase
{
	Begin,
	inTouch,
	Ended
}
