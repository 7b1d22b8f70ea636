/// <summary>
/// Enumerates two page values, PLAY and PAUSE, with default numbering.
/// </summary>
public enum Page 
{
	PLAY,
	PAUSE
}
