// Stand-in for the sign-in and achievements platform plug-in (not the plug-in): there is no sign-in
// service here, so the configuration it is given has nothing to set up.
namespace GooglePlayGames.BasicApi
{
	public class PlayGamesClientConfiguration
	{
		public class Builder
		{
			public Builder EnableSavedGames()
			{
				return this;
			}

			public PlayGamesClientConfiguration Build()
			{
				return new PlayGamesClientConfiguration();
			}
		}
	}
}

namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		public static void InitializeInstance(BasicApi.PlayGamesClientConfiguration configuration)
		{
		}

		public static void Activate()
		{
		}
	}
}
