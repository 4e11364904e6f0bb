// Stand-in for the sign-in and achievements platform plug-in (not the plug-in): it keeps the
// configuration it is given; there is no sign-in service here.
namespace GooglePlayGames.BasicApi
{
	public class PlayGamesClientConfiguration
	{
		public bool isSavedGamesEnabled { get; private set; }

		public class Builder
		{
			bool isSavedGamesEnabled;

			public Builder EnableSavedGames()
			{
				isSavedGamesEnabled = true;
				return this;
			}

			public PlayGamesClientConfiguration Build()
			{
				return new PlayGamesClientConfiguration { isSavedGamesEnabled = isSavedGamesEnabled };
			}
		}
	}
}

namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		public static BasicApi.PlayGamesClientConfiguration configuration { get; private set; }
		public static bool isActive { get; private set; }

		public static void InitializeInstance(BasicApi.PlayGamesClientConfiguration configuration)
		{
			PlayGamesPlatform.configuration = configuration;
		}

		public static void Activate()
		{
			isActive = true;
		}
	}
}
