/// <summary>
/// Holds the more-games addresses: Resources paths for the cached games JSON and images, plus the
/// remote image folder and games list URLs.
/// </summary>
public class APIUrl
{
	/** JSON **/
		//local
		public const string MORE_GAMES_RESOURCE_URL 		= "MoreGames/CachedJSON/games";

	/** IMAGE **/
		//local
		public const string MORE_GAMES_IMAGE_RESOURCE_URL 	= "MoreGames/CachedImage/";

		//remote
		public const string MORE_GAMES_IMAGE_URL 			= "https://www.gamestudio.example/common/images/";

	/** Remote **/
		//Remote
		public const string MORE_GAMES_URL  = "https://www.gamestudio.example/common/more.php";
}
