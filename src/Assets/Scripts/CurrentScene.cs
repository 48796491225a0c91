//Scenes the game runs through;
public enum CurrentScene {
	None,
	Menu,
	Gameplay,
	Pause,
	GameOver,
	Credits
}
