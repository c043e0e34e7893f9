/// <summary>
/// Holds string constants for button labels and scene names, plus helpers that build database name
/// suffixes from a world ID or an economy variant.
/// </summary>
public class Names
{
	public class Buttons
	{
		public const string UPGRADE = "UPGRADE";
		public const string BUY = "BUY";
	}

	public class Scenes
	{
		public const string GDPR_SCENE = "GDPR";
		public const string GAME_SCENE = "GameScene";
		public const string DIRECTOR_SCENE = "DirectorScene";
		public const string LIGHTS_SCENE = "LightsScene";
	}

	public class DBSuffix
	{
		public static string GetWorldDBSuffix(int worldID)
		{
			return "_World" + worldID.ToString();
		}

		/// <summary>
		/// Returns "_v1" unless dbInit is true. For example, (2, true) gives "_v2" and (2, false)
		/// gives "_v1".
		/// </summary>
		public static string GetEconomyExperimentVariantDBSuffix(int economyVariant = 1, bool dbInit = false)
		{
			if (!dbInit)
			{
				return "_v1";
			}
			else
			{
				return "_v" + economyVariant.ToString();
			}
		}
	}
}
