/// <summary>
/// True while an older full-screen pop-up (FBGiveGift's gift animation) is playing.
/// </summary>
public class PopUp {
	public static bool isOpen;
}
