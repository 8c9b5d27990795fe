/// <summary>
/// The two Simon says prompts that ShotResultPopup shows: listen, then repeat.
/// </summary>
public enum ShotResultType
{
	SimonSays_Focus,
	SimonSays_Repeat
}
