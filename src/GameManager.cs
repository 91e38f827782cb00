/// <summary>
/// Carries the player's choices from scene to scene: the colour, chip and bucket picks, the flags
/// that open each drag step, and how often home or rate was tapped.
/// </summary>
public class GameManager
{
	public static readonly GameManager Instance = new GameManager();
	
	public int colorSel;
	public int chipColor;
	public int colorSelect;
	public int camCheck;
	public bool rect1;
	public bool rect2;
}
