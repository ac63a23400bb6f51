// Stand-in for the Google Play Games plugin: the client configuration (GooglePlayGames.BasicApi).
namespace GooglePlayGames.BasicApi
{
	public enum DataSource { ReadCacheOrNetwork }

	public class PlayGamesClientConfiguration
	{
		public bool IsEnablingSavedGames;

		public class Builder
		{
			bool savedGames;

			public Builder EnableSavedGames()
			{
				savedGames = true;
				return this;
			}

			public PlayGamesClientConfiguration Build()
			{
				return new PlayGamesClientConfiguration { IsEnablingSavedGames = savedGames };
			}
		}
	}
}
