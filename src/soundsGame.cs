/// <summary>
/// Sound identifiers passed to SoundController.playSound, which handles only over.
/// </summary>
public enum soundsGame {
	over = 0,
	music = 1
}
