// Stand-in for Google Play Games: plug-in types that src/GooglePlayGames names and nothing calls.
namespace GooglePlayGames.BasicApi {
	public enum ResponseStatus {
	}
}

namespace GooglePlayGames.BasicApi.Events {
	public interface IEvent {
	}
}

namespace GooglePlayGames.BasicApi.Multiplayer {
	public class TurnBasedMatch {
	}

	public class Invitation {
	}
}

namespace GooglePlayGames.BasicApi.Nearby {
	public class EndpointDetails {
	}
}

namespace GooglePlayGames.BasicApi.SavedGame {
	public interface ISavedGameMetadata {
	}
}
